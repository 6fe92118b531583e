// Test-side hosts on 127.0.0.1: a minimal SMTP server that reads the mails it is sent, and a tiny
// HTTP server that serves one text.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// Speaks enough SMTP for .NET's SmtpClient. When Refuse is set it answers the recipient with
/// 550 (mailbox unavailable). Each accepted message's DATA (headers and body, soft line breaks of
/// quoted-printable undone) is put in Messages.
/// </summary>
public sealed class MiniSmtpServer : IDisposable
{
	readonly TcpListener m_listener = new TcpListener(IPAddress.Loopback, 0);
	readonly CancellationTokenSource m_stop = new CancellationTokenSource();
	public BlockingCollection<string> Messages { get; } = new BlockingCollection<string>();
	public bool Refuse { get; set; }
	public int Port { get; }

	public MiniSmtpServer()
	{
		m_listener.Start();
		Port = ((IPEndPoint)m_listener.LocalEndpoint).Port;
		System.Threading.Tasks.Task.Run(AcceptLoop);
	}

	async System.Threading.Tasks.Task AcceptLoop()
	{
		while (!m_stop.IsCancellationRequested)
		{
			TcpClient client;
			try { client = await m_listener.AcceptTcpClientAsync(m_stop.Token); }
			catch { return; }
			_ = System.Threading.Tasks.Task.Run(() => Serve(client));
		}
	}

	void Serve(TcpClient client)
	{
		using (client)
		using (NetworkStream stream = client.GetStream())
		using (var reader = new StreamReader(stream, Encoding.ASCII))
		using (var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
		{
			writer.WriteLine("220 127.0.0.1 test SMTP");
			string line;
			while ((line = reader.ReadLine()) != null)
			{
				string verb = line.Length >= 4 ? line.Substring(0, 4).ToUpperInvariant() : line.ToUpperInvariant();
				switch (verb)
				{
					case "EHLO": writer.WriteLine("250 127.0.0.1"); break;
					case "HELO": writer.WriteLine("250 127.0.0.1"); break;
					case "MAIL": writer.WriteLine("250 OK"); break;
					case "RCPT":
						writer.WriteLine(Refuse ? "550 5.1.1 Mailbox unavailable" : "250 OK");
						break;
					case "DATA":
						writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
						var data = new StringBuilder();
						while ((line = reader.ReadLine()) != null && line != ".")
						{
							data.Append(line.StartsWith("..") ? line.Substring(1) : line).Append("\n");
						}
						Messages.Add(data.ToString().Replace("=\n", ""));
						writer.WriteLine("250 OK queued");
						break;
					case "QUIT": writer.WriteLine("221 Bye"); return;
					case "RSET": writer.WriteLine("250 OK"); break;
					default: writer.WriteLine("502 Command not implemented"); break;
				}
			}
		}
	}

	public void Dispose()
	{
		m_stop.Cancel();
		m_listener.Stop();
	}
}

/// <summary>Serves Text at Url (http://127.0.0.1:port/...) until disposed.</summary>
public sealed class MiniHttpServer : IDisposable
{
	readonly HttpListener m_listener = new HttpListener();
	public string Url { get; }
	public string Text { get; set; }

	public MiniHttpServer(string text)
	{
		Text = text;
		int port = FreePort();
		Url = "http://127.0.0.1:" + port + "/text/";
		m_listener.Prefixes.Add(Url);
		m_listener.Start();
		System.Threading.Tasks.Task.Run(Loop);
	}

	async System.Threading.Tasks.Task Loop()
	{
		while (m_listener.IsListening)
		{
			HttpListenerContext ctx;
			try { ctx = await m_listener.GetContextAsync(); }
			catch { return; }
			byte[] body = Encoding.UTF8.GetBytes(Text);
			ctx.Response.ContentType = "text/plain; charset=utf-8";
			ctx.Response.ContentLength64 = body.Length;
			ctx.Response.OutputStream.Write(body, 0, body.Length);
			ctx.Response.Close();
		}
	}

	/// <summary>A port on 127.0.0.1 that nothing listens on (just freed).</summary>
	public static int FreePort()
	{
		var l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	public void Dispose()
	{
		m_listener.Stop();
		m_listener.Close();
	}
}
