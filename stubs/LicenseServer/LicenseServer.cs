// Stand-in for the licensing service (the licence server the add-in's licence client talks to), which
// is not shipped. It serves the client's routes on 127.0.0.1 and always refuses: it grants no licence
// key, activation or registration. Only echo (the connection test) is answered; every request is kept.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;

namespace LicenseServer;

public sealed class LicenseServerStandIn : IDisposable
{
	private readonly HttpListener m_Listener = new HttpListener();

	/// <summary>
	/// Starts the server on a free port of the loopback address.
	/// </summary>
	public LicenseServerStandIn()
	{
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		Address = $"http://127.0.0.1:{port}/";
		m_Listener.Prefixes.Add(Address);
		m_Listener.Start();
		new Thread(Serve) { IsBackground = true }.Start();
	}

	/// <summary>
	/// The API address to give the licence client.
	/// </summary>
	public string Address { get; }

	/// <summary>
	/// Each request received: method, route (below the address) and body.
	/// </summary>
	public ConcurrentQueue<(string Method, string Route, string Body)> Requests { get; } = new ConcurrentQueue<(string, string, string)>();

	private void Serve()
	{
		while (m_Listener.IsListening)
		{
			HttpListenerContext context;
			try
			{
				context = m_Listener.GetContext();
			}
			catch (Exception)
			{
				return;
			}
			Answer(context);
		}
	}

	private void Answer(HttpListenerContext context)
	{
		var request = context.Request;
		string route = Uri.UnescapeDataString(request.Url.AbsolutePath.TrimStart('/'));
		// The client posts JSON as UTF-16 and says so in the content type.
		var encoding = (request.ContentType ?? "").Contains("utf-16") ? Encoding.Unicode : request.ContentEncoding;
		using (var reader = new StreamReader(request.InputStream, encoding))
		{
			Requests.Enqueue((request.HttpMethod, route, reader.ReadToEnd()));
		}
		var response = context.Response;
		string body;
		if (route.StartsWith("echo/"))
		{
			body = new JavaScriptSerializer().Serialize(route.Substring("echo/".Length));
		}
		else
		{
			// license/{key}, activate, return-activation, product/{id}, register, users/..., usage
			response.StatusCode = 403;
			response.StatusDescription = "Refused by the licence server stand-in";
			body = new JavaScriptSerializer().Serialize(response.StatusDescription);
		}
		byte[] bytes = Encoding.UTF8.GetBytes(body);
		response.ContentType = "application/json; charset=utf-8";
		response.ContentLength64 = bytes.Length;
		response.OutputStream.Write(bytes, 0, bytes.Length);
		response.Close();
	}

	public void Dispose()
	{
		m_Listener.Close();
	}
}
