/*
 * Calls public static helpers of the add-in's Talnelia.Util types by reflection, unwrapping
 * TargetInvocationException so that each helper's own exception reaches the assertions. The cases
 * check round trips and exact output: text that must come back unchanged, controls that are
 * unlocked again, byte layout of a request body, a query value received by a local HTTP listener,
 * and console input read from a feed the test controls.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace Talnelia.Tests
{
    public class UtilTests
    {
        /// <summary>
        /// GetMethod with only a name finds public methods, and a missing type name gives a
        /// NullReferenceException.
        /// </summary>
        static MethodInfo Method(string type, string name) =>
            typeof(Talnelia.Revit.ShanghaiApp).Assembly.GetType("Talnelia.Util." + type).GetMethod(name);

        static object Call(string type, string name, params object[] args)
        {
            try { return Method(type, name).Invoke(null, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        [Fact]
        public void TextHelpersTakePlainInput()
        {
            // The two booleans are swapped between the calls, and the round trip must give back
            // the accented text unchanged.
            var secret = (string)Call("TextUtils", "Cipher", "Café", "key", true, false);
            Assert.Equal("Café", Call("TextUtils", "Cipher", secret, "key", false, true));
            // With these arguments, CheckData passes the value through and returns it as the text
            // "5".
            Assert.Equal("5", Call("InvalidDataException", "CheckData", 5, "Count", true, false));
        }

        [Fact]
        public void SetControlsReadonlyUnlocksAGrid()
        {
            using (var panel = new Panel())
            using (var grid = new DataGridView())
            {
                panel.Controls.Add(grid);
                Call("Forms", "SetControlsReadonly", panel, true);
                // Locking and then unlocking the panel must leave the nested grid editable.
                Call("Forms", "SetControlsReadonly", panel, false);
                Assert.False(grid.ReadOnly);
            }
        }

        [Fact]
        public void MultipartBodyEndsEachPartAndNamesTheFile()
        {
            var file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file, "data");
                var utils = typeof(Talnelia.Revit.ShanghaiApp).Assembly.GetType("Talnelia.Util.HttpUtils");
                var upload = Activator.CreateInstance(utils.GetNestedType("MultipartFormFileParameter"), file, "text/plain");
                // The two null slots are filled by the call; the code below reads args[1] as the
                // content type and args[2] as the body bytes.
                var args = new object[] { new Dictionary<string, object> { { "a", "1" }, { "f", upload } }, null, null };
                Call("HttpUtils", "GenerateMultipartFormData", args);
                // The boundary is whatever follows the fixed content-type prefix.
                var boundary = ((string)args[1]).Substring("multipart/form-data; boundary=".Length);
                var body = Encoding.UTF8.GetString((byte[])args[2]);
                // The value of the first part is followed by CRLF and the next boundary line.
                Assert.Contains("1\r\n--" + boundary + "\r\n", body);
                // The file part carries both the field name and the file name plus the given
                // content type, and the body ends with the boundary followed by two hyphens.
                Assert.Contains($"name=\"f\"; filename=\"{Path.GetFileName(file)}\"\r\nContent-Type: text/plain\r\n\r\ndata\r\n--{boundary}--\r\n", body);
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void ReportParameterValueReachesTheServerWhole()
        {
            // Binding to port 0 lets the operating system pick a free port, which is released
            // again before HttpListener takes it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var server = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
            probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add(server);
            listener.Start();
            try
            {
                // Answers the first request with an empty response and returns the decoded Site
                // query value.
                var received = Task.Run(() => { var context = listener.GetContext(); context.Response.Close(); return context.Request.QueryString["Site"]; });
                var file = (string)Call("SqlReportingService", "ExportReport", server, "Sales", "PDF",
                    new Dictionary<string, string> { { "Site", "North & South" } }, null, Path.GetTempPath());
                // ExportReport returns the path of the file it saved, and the test deletes that
                // file at once.
                File.Delete(file);
                // The ampersand must reach the server inside the value rather than start a new
                // parameter.
                Assert.Equal("North & South", received.Result);
            }
            finally { listener.Close(); }
        }

        /// <summary>
        /// A reader whose ReadLine blocks until the test adds a line, so the test decides when
        /// input arrives.
        /// </summary>
        class LineFeed : TextReader
        {
            public readonly BlockingCollection<string> Lines = new BlockingCollection<string>();
            public override string ReadLine() => Lines.Take();
        }

        [Fact]
        public void TimedInputAfterATimeoutTakesTheNextLine()
        {
            // Console.In is process-wide, so the original reader is restored in finally.
            var console = System.Console.In;
            try
            {
                foreach (var type in new[] { "Console", "ConsoleInput" })
                {
                    var timedInput = (Func<int, string>)Delegate.CreateDelegate(typeof(Func<int, string>), Method(type, "TimedInput"));
                    var feed = new LineFeed();
                    System.Console.SetIn(feed);
                    // With no line queued, a limit of 1 throws TimeoutException, and the read it
                    // started is left waiting.
                    Assert.Throws<TimeoutException>(() => timedInput(1));
                    // Started before the line is queued; the test expects this call, not the
                    // abandoned read, to receive 'yes'.
                    var answer = Task.Run(() => timedInput(5));
                    feed.Lines.Add("yes");
                    Assert.Equal("yes", answer.Result);
                }
            }
            finally { System.Console.SetIn(console); }
        }
    }
}
