/*
 * Downloads a rendered report through the report server's URL access interface and saves the
 * response body to disk, returning the saved file's path. The URL is built from the server, report
 * path, format and parameters. The file name comes from the response's Content-Disposition header.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net;

namespace Talnelia.Util
{
	static class ReportExporter
	{
		public static string ExportReport(string server, string reportPath, string reportFormat,
			Dictionary<string, string> parameters = null, NetworkCredential credentials = null, string outputDirectory = null)
		{
			// reportFormat one of PDF, CSV, EXCELOPENXML, WORDOPENXML, IMAGE
			// credentials: https://msdn.microsoft.com/en-us/library/system.net.credentialcache.defaultcredentials(v=vs.110).aspx

			if (server.ToLower().EndsWith("/reportserver".ToLower()))
				server = server.Substring(0, server.Length - "/reportserver".Length);

			// A trailing /ReportServer on the server is stripped case-insensitively and then
			// re-added. For example, server "srv/reportserver" with path "Sales" gives
			// srv/ReportServer?/Sales&rs:Format=PDF.
			if (!reportPath.StartsWith("/")) reportPath = "/" + reportPath;

			string url = String.Format("{0}{1}?{2}&rs:Format={3}", server, "/ReportServer", reportPath, reportFormat);
			// Only parameter values are URL-encoded; keys are inserted as given.
			if (parameters != null && parameters.Count > 0) url += String.Join("", parameters.Select(x => "&" + x.Key + "=" + WebUtility.UrlEncode(x.Value)).ToArray());

			// https://msdn.microsoft.com/en-us/library/ms153586.aspx - report server url access

			HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(url);
			req.PreAuthenticate = true;
			req.Credentials = credentials ?? CredentialCache.DefaultCredentials;

			string fileName, filePath;
			using (HttpWebResponse response = (HttpWebResponse)req.GetResponse())
			{

				// Without the header, the fixed fallback name is used. An existing file of the
				// same name in the output folder is overwritten.
				fileName = ((response.Headers.Get("Content-Disposition")) ?? "").Replace("attachment; filename=", "").Replace("\"", "");
				if (fileName == "") fileName = "tempReportExport";
				filePath = Path.Combine((outputDirectory ?? Path.GetTempPath()), fileName);

				MemoryStream stream = new MemoryStream();
				response.GetResponseStream().CopyTo(stream);
				File.WriteAllBytes(filePath, stream.ToArray());
			}

			return filePath;
		}

	}
}
