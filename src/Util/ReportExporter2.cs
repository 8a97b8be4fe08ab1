using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net;
using System.Security.Cryptography;

namespace Talnelia.Util
{
    class ReportExporter2
    {
        /// Exports a report to the output directory, or to the temporary folder when none is given.
        /// SSRS server address, with or without the trailing /ReportServer
        /// Full path with subfolders and report name without report extension
        /// PDF, CSV, EXCEL, WORD are supported at this time
        /// Report parameters by name
        /// Optional: NetworkCredentials
        /// Path to exported file
        public static string ExportReport(string server, string reportPath, string reportFormat, 
            Dictionary<string, string> parameters = null, NetworkCredential credentials = null, string outputDirectory = null)
        {
            // -------------------------
            //Create the URI using the report name
            // -------------------------
            if (server.ToLower().EndsWith("/ReportServer".ToLower())) server = server.Substring(0, server.Length - "/ReportServer".Length); // Remove if part of address
            // The report path must begin with a slash so it joins with "/ReportServer", e.g.
            // "Sales/Q1" becomes "/ReportServer/Sales/Q1".
            if (!reportPath.StartsWith("/")) reportPath = "/" + reportPath; // Make sure starts with slash

            string reportUri = string.Format("{0}{1}?{2}&rs:Command=Render&rs:Format={3}", new object[]{
                server,             // {0};
                "/ReportServer",    // {1}
                reportPath,         // {2} 
                reportFormat        // {3}              
            });

            if (parameters != null) if (parameters.Count > 0)
            {
                // Parameter values are URL-encoded; names are added as they are.
                reportUri += string.Join("", parameters.Select(x => "&" + x.Key + "=" + WebUtility.UrlEncode(x.Value)).ToArray());
            }

            // -------------------------
            //Create a new wen request to retrive the data returned from SQL server
            // -------------------------
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(reportUri);
            // Sends credentials with the first request, which avoids a 401 challenge round trip.
            req.PreAuthenticate = true;
            req.Credentials = credentials ?? CredentialCache.DefaultCredentials;

            // -------------------------
            //Get the response from the request.
            // -------------------------
            string contentDisposition = "";

            string outputFile;
            using (HttpWebResponse response = (HttpWebResponse)req.GetResponse())
            {
                // The file name comes from the server's Content-Disposition header, with the
                // prefixes removed and invalid characters dropped.
                contentDisposition = (response.Headers.Get("Content-Disposition") ?? "").Replace("attachment;", "").Replace("filename=", "");
                contentDisposition = FileNameHelper2.GetSafeFileName(contentDisposition);
                // Falls back to report with the format's extension when no usable name is left.
                if (contentDisposition.Trim().Trim('.') == "") contentDisposition = "report." + (reportFormat.ToUpper() switch
                    { "EXCEL" => "xls", "WORD" => "doc", "EXCELOPENXML" => "xlsx", "WORDOPENXML" => "docx", _ => reportFormat.ToLower() });

                outputFile = Path.Combine((outputDirectory ?? Path.GetTempPath()), contentDisposition);

                MemoryStream stream = new MemoryStream();
                response.GetResponseStream().CopyTo(stream);
                // A file that already has this name is overwritten.
                File.WriteAllBytes(outputFile, stream.ToArray());
            }

            return outputFile;
        }
    }
}
