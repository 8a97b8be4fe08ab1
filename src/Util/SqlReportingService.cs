using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;

namespace Talnelia.Util
{
    /// <summary>
    /// Client class to send calls Report Builder services to generate documents
    /// </summary>
    internal static class SqlReportingService
    {
        /// <summary>
        /// Exports a report from reporting server to a file
        /// </summary>
        /// <param name="server">The online server path</param>
        /// <param name="reportPath">The report path</param>
        /// <param name="reportFormat">The format the report is rendered in</param>
        /// <param name="parameters">Any parameters to pass to the report</param>
        /// <param name="credentials">Any network credentials to access the server (null if none required)</param>
        /// <param name="outputDirectory">The output path directory the file is going to be downloaded</param>
        /// <returns>The path at which the report has been dowloaded onto</returns>
        public static string ExportReport(string server, string reportPath, string reportFormat,
            Dictionary<string, string> parameters = null, NetworkCredential credentials = null,
            string outputDirectory = null)
        {
            //preset a valid server path
            if (server.ToLower().EndsWith("/"))
                server = server.Substring(0, server.Length - "/".Length);

            //preset a valid report path
            if (!reportPath.StartsWith("/")) reportPath = "/" + reportPath;

            //generate the url
            var url = $"{server}/ReportServer?{reportPath}&rs:Command=Render&rs:Format={reportFormat}";

            //add parameters
            if ((parameters != null) && (parameters.Count > 0))
                url += string.Join("", parameters.Select(x => $"&{x.Key}={WebUtility.UrlEncode(x.Value)}").ToArray());

            //create the request
            var request = (HttpWebRequest) WebRequest.Create(url);
            // Together with the line below, this sends credentials on the first request instead of
            // waiting for a challenge.
            request.PreAuthenticate = true;
            // Without explicit credentials, the current Windows identity is offered to the report
            // server.
            request.Credentials = credentials ?? CredentialCache.DefaultCredentials;

            //cache output
            using (var response = (HttpWebResponse) request.GetResponse())
            {
                //name the file accordingly
                var fileName = Files.GetSafeFileName((response.Headers.Get("Content-Disposition") ?? "")
                    .Replace("attachment; filename=", "").Replace("\"", ""));
                // Covers a missing Content-Disposition header or a name made only of dots and
                // spaces. Without it, Path.Combine with "" would point at the directory itself.
                if (fileName.Trim('.', ' ') == "") fileName = "sql-server-report.file";
                // File.WriteAllBytes below replaces any existing file of the same name.
                var file = Path.Combine(outputDirectory ?? Path.GetTempPath(), fileName);

                //write it
                var stream = new MemoryStream();
                // The whole report is held in memory, briefly twice over because ToArray copies
                // the buffer.
                response.GetResponseStream().CopyTo(stream);
                File.WriteAllBytes(file, stream.ToArray());
                return file;
            }
        }
    }
}
