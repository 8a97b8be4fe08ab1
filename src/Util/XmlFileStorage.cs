/*
 * Loads and saves objects as XML files through XmlSerializer. Reading tolerates a missing file or
 * bad content by returning a new or default object, unless the caller asks otherwise. Writing
 * always creates or overwrites the target file.
 */
using System;
using System.Xml;
using System.IO;

namespace Talnelia.Util
{
    internal static class XmlFileStorage
    {
        public static T DeserializeObject<T>(string filePath, bool createNewIfNotExist = true, bool throwException = false) where T : new()
        {
            // A missing file yields a new T, or default(T) when createNewIfNotExist is false.
            if (System.IO.File.Exists(filePath) == false)
                return createNewIfNotExist ? new T() : default(T);

            try
            {
                using (TextReader reader = new StreamReader(filePath))
                    return (T)new System.Xml.Serialization.XmlSerializer(typeof(T)).Deserialize(reader);
            }
            catch (Exception)
            {
                // An unreadable or invalid file yields default(T) unless throwException is set.
                if (throwException) throw;
                else return default(T);
            }
        }

        public static void SerializeObject<T>(object xmlObject, string filePath)
        {
            // The serializer is built for T, not for the runtime type of xmlObject, and the
            // StreamWriter overwrites any existing file.
            System.IO.TextWriter textWriter = new StreamWriter(filePath);
            try
            {
                new System.Xml.Serialization.XmlSerializer(typeof(T)).Serialize(textWriter, xmlObject);
            }
            finally
            {
                if (textWriter != null) textWriter.Dispose();
            }
        }
    }
}
