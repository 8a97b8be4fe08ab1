using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Talnelia.Util
{
    internal static class Xml
    {
        /// <summary>
        /// Deserializes a XML file into an object
        /// </summary>
        /// <typeparam name="T">The data type matching its serialized object</typeparam>
        /// <param name="filePath">The path where the file is stored</param>
        /// <param name="createNewIfNotExist">True if the function should create a new object with default values if the file does not exist</param>
        /// <param name="throwException">True if the function should throw an Exception if the serialization fails, false otherwise (setting will become default instead)</param>
        /// <returns>The deserialized object</returns>
        public static T DeserializeObject<T>(string filePath, bool createNewIfNotExist = true,
            bool throwException = false) where T : new()
        {
            //if file doesn't exist
            if (!File.Exists(filePath))
                return createNewIfNotExist ? new T() // if the user asks for a new item
                    : default; // if the user just wants to know if it exists

            //here it exists
            try
            {
                // DTDs are prohibited and there is no resolver, so a document with a DOCTYPE
                // throws instead of expanding entities or fetching external resources.
                using (TextReader reader = new StreamReader(filePath))
                using (var xmlReader = XmlReader.Create(reader,
                    new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                {
                    var serializer = new XmlSerializer(typeof(T));
                    return (T) serializer.Deserialize(xmlReader);
                }
            }
            catch (Exception)
            {
                // Any failure ends here, parse errors and unreadable files alike. With
                // throwException false the caller gets default, which is null for classes, just as
                // with a missing file when createNewIfNotExist is false.
                if (throwException) throw; //re-throw if the file is invalid somehow
                return default; //otherwise no document will be returned
            }
        }

        /// <summary>
        /// Serializes an object into a given file
        /// </summary>
        /// <typeparam name="T">The data type matching its serialized object</typeparam>
        /// <param name="xmlObject">The object to serialize</param>
        /// <param name="filePath">The path where the file is stored</param>
        public static void SerializeObject<T>(object xmlObject, string filePath)
        {
            // Writes UTF-8 and replaces an existing file. A missing directory throws.
            using (TextWriter writer = new StreamWriter(filePath))
            {
                // The serializer is built for T, not for xmlObject's runtime type, so an object of
                // a type it does not know makes Serialize throw.
                var serializer = new XmlSerializer(typeof(T));
                serializer.Serialize(writer, xmlObject);
            }
        }
    }
}
