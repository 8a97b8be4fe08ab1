using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace Talnelia.Util
{
    internal static class Web
    {
        [Obsolete] public class MultipartFormFileParameter
        {
            public string ContentType;
            public string FileName;

            public MultipartFormFileParameter(string file, string contentType = "application/octet-stream")
            {
                FileName = file;
                ContentType = contentType;
            }
        }

        /// <summary>
        /// Generates the body of a multipart form data request
        /// </summary>
        /// <param name="parameters">The form values, <see cref="MultipartFormFileParameter"/> values being sent as files</param>
        /// <param name="contentType">The content type header value, including the boundary</param>
        /// <param name="formData">The generated body</param>
        [Obsolete]
        public static void GenerateMultipartFormData(Dictionary<string, object> parameters, out string contentType,
            out byte[] formData)
        {
            // Takes 20 hex characters from a new Guid and left-pads them with 20 dashes to 40
            // characters. The part separators below add two more dashes.
            var boundary = Guid.NewGuid().ToString().Replace("-", "").Substring(0, 20).PadLeft(40, '-');
            contentType = "multipart/form-data; boundary=" + boundary;
            using (var stream = new MemoryStream())
            {
                var encoding = Encoding.UTF8;
                // Multipart bodies use CRLF line endings whatever the platform.
                var lineBreak = "\r\n";
                stream.Write(encoding.GetBytes(lineBreak), 0, encoding.GetByteCount(lineBreak));
                // This is itself a format string: {{0}} and {{1}} survive as {0} and {1}, which
                // are filled per parameter with the field name and the optional file header.
                var partHeader = string.Format(
                    "{0}--{1}{0}Content-Disposition: form-data; name=\"{{0}}\"{{1}}{0}{0}", lineBreak, boundary);

                foreach (var parameter in parameters)
                {
                    byte[] fileData = null;
                    string part;
                    // Any other value is sent as its ToString() text, so a null value throws.
                    if (parameter.Value is MultipartFormFileParameter)
                    {
                        //a file is sent with its name and content type, followed by its contents
                        var fileParameter = (MultipartFormFileParameter) parameter.Value;
                        var fileInfo = new FileInfo(fileParameter.FileName);
                        var fileHeader = string.Format("; filename=\"{1}\"{0}Content-Type: {2}", lineBreak,
                            fileInfo.Name, fileParameter.ContentType);
                        part = string.Format(partHeader, parameter.Key, fileHeader);
                        // The whole file is read into memory; a missing file throws.
                        fileData = File.ReadAllBytes(fileInfo.FullName);
                    }
                    else
                        part = string.Format(partHeader, parameter.Key, "") + parameter.Value.ToString();

                    stream.Write(encoding.GetBytes(part), 0, encoding.GetByteCount(part));
                    if (fileData != null) stream.Write(fileData, 0, fileData.Length);
                }

                // The closing boundary ends with an extra "--".
                var footer = string.Format("{0}--{1}--{0}", lineBreak, boundary);
                stream.Write(encoding.GetBytes(footer), 0, encoding.GetByteCount(footer));

                // Rewinds so the copy starts at the first byte.
                stream.Position = 0;
                formData = new byte[stream.Length];
                stream.Read(formData, 0, formData.Length);
            }
        }

        /// <summary>
        /// Writes fetched data from server to file
        /// </summary>
        /// <param name="response">The <see cref="HttpWebResponse"/> object obtained from the server, required to manipulate the data</param>
        /// <param name="outputFile">The file path (it will be create if it doesn't exist)</param>
        /// <param name="bufferSize">The size of the buffer to write to memory-map the stream (lower for slow connections)</param>
        public static void WriteResponseToFile(HttpWebResponse response, string outputFile, int bufferSize = 4096)
        {
            // FileMode.Create replaces an existing file.
            using (var fileStream = new FileStream(outputFile, FileMode.Create))
            {
                //a buffer that limits what to read and how much to store in memory
                var buffer = new byte[bufferSize];
                // The response and its stream are not disposed here; the caller keeps ownership.
                var stream = response.GetResponseStream();
                int bytesRead;
                do
                {
                    // Read may return fewer bytes than bufferSize, so only bytesRead bytes are
                    // written. A return of 0 means end of stream and ends the loop.
                    bytesRead = stream.Read(buffer, 0, bufferSize);
                    fileStream.Write(buffer, 0, bytesRead);
                } while (bytesRead > 0);
            }
        }
    }
}
