/*
 * Builds multipart/form-data request bodies in memory and saves HTTP response bodies to files.
 * GenerateMultipartFormData walks a name-to-value dictionary, writing a text part for plain values
 * and a file part for MultipartFormFileParameter values. It hands back the byte body together with
 * the Content-Type header that names its boundary, so the two outputs must be sent together.
 * WriteResponseToFile copies a response stream to disk in chunks of a fixed size.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;

using System.Data;
using System.Data.SqlClient;

using System.Xml.Serialization;

namespace Talnelia.Util
{
    internal static class HttpUtils
    {
        public static void GenerateMultipartFormData(System.Collections.Generic.Dictionary<string, object> parameters, out string contentType, out byte[] formData)
        {
            // A GUID has 32 hex digits once its dashes are removed; the first 20 are kept and
            // padded on the left with 20 dashes, giving a 40-character boundary that is unlikely
            // to occur inside any part.
            var formDataBoundary = System.Guid.NewGuid().ToString().Replace("-", "").Substring(0, 20).PadLeft(40, '-');
            contentType = "multipart/form-data; boundary=" + formDataBoundary;

            using (var formDataStream = new System.IO.MemoryStream())
            {
                var encoding = System.Text.Encoding.UTF8;
                var newLine = "\r\n";

                // The body starts with a CRLF before the first boundary line.
                formDataStream.Write(encoding.GetBytes(newLine), 0, encoding.GetByteCount(newLine));

                // This is a two-stage template: {0} and {1} are filled now with the newline and
                // the boundary, and the escaped {{0}} survives as {0}, to be filled later with
                // each parameter's name, giving "--boundary CRLF Content-Disposition: form-data;
                // name="key" CRLF CRLF".
                var formItemHeader = string.Format("--{1}{0}Content-Disposition: form-data; name=\"{{0}}\"{0}{0}", newLine, formDataBoundary);
                foreach (var param in parameters)
                {
                    byte[] fileBuffer = null;

                    string currentData;
                    // A file parameter gets a header with filename and Content-Type. Any other
                    // value is written as its ToString() text, so a null value throws
                    // NullReferenceException.
                    if (param.Value is MultipartFormFileParameter)
                    {
                        //File Stream
                        var file = (MultipartFormFileParameter)param.Value;

                        var fileInfo = new System.IO.FileInfo(file.FileName);
                        var fileHeader = string.Format("--{3}{0}Content-Disposition: form-data; name=\"{4}\"; filename=\"{1}\"{0}Content-Type: {2}{0}{0}", newLine, fileInfo.Name, file.ContentType, formDataBoundary, param.Key);
                        currentData = fileHeader;
                        // The whole file is read into memory, and the header carries only the
                        // file's name without its directory; a missing file throws here.
                        fileBuffer = File.ReadAllBytes(fileInfo.FullName);
                    }
                    else
                    {
                        //Normal form parameter
                        currentData = string.Format(formItemHeader, param.Key, "") + param.Value.ToString();
                    }

                    var headerBuffer = encoding.GetBytes(currentData);
                    //Write the section header
                    formDataStream.Write(headerBuffer, 0, encoding.GetByteCount(currentData));

                    // Only file parts carry raw bytes after their header; text parts already hold
                    // their value inside currentData.
                    if (fileBuffer != null)
                    {
                        //Write the file
                        formDataStream.Write(fileBuffer, 0, fileBuffer.Length);
                    }
                    //End the part, so the next boundary or the end marker starts on its own line
                    formDataStream.Write(encoding.GetBytes(newLine), 0, encoding.GetByteCount(newLine));
                }
                //Write the end of form data marker
                string footer = string.Format("--{1}--{0}", newLine, formDataBoundary);
                var footerBuffer = encoding.GetBytes(footer);
                //Write the boundary section
                formDataStream.Write(footerBuffer, 0, encoding.GetByteCount(footer));

                // The stream must be rewound, because after the writes its position is at the end
                // and Read would copy nothing.
                formDataStream.Position = 0;
                formData = new byte[formDataStream.Length];
                formDataStream.Read(formData, 0, formData.Length);
            }
        }

        //Download
        public static void WriteResponseToFile(HttpWebResponse response, string outputFile, int bufferSize = 4096)
        {
            // FileMode.Create overwrites any existing file at outputFile.
            using (FileStream fileStream = new FileStream(outputFile, FileMode.Create))
            {
                var buffer = new byte[bufferSize];
                var responseStream = response.GetResponseStream();
                while (true)
                {
                    // Read returns 0 at the end of the stream; that final zero-length Write does
                    // nothing, and then the loop exits.
                    int bytesRead = responseStream.Read(buffer, 0, bufferSize);
                    fileStream.Write(buffer, 0, bytesRead);
                    if (bytesRead <= 0) break;
                }
            }
        }

        /// <summary>
        /// Marks a dictionary value as a file to upload rather than a text field; its content type
        /// defaults to application/octet-stream.
        /// </summary>
        public class MultipartFormFileParameter
        {
            public string FileName;
            public string ContentType;

            public MultipartFormFileParameter(string file, string contentType = "application/octet-stream")
            {
                FileName = file;
                ContentType = contentType;
            }
        }
    }
}
