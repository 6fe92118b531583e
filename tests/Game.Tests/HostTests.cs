// Jobs that talk to a host outside the game: feedback mail (J38) and text from a URL (J39),
// through the game's own classes and the stand-ins, against listeners on 127.0.0.1.
using System;
using System.Linq;
using System.Threading;
using TMPro;
using UnityEngine;
using Xunit;

public class HostTests : IDisposable
{
	public HostTests() { EngineHost.Reset(); }
	public void Dispose() { EngineHost.Reset(); }

	/// <summary>Runs frames until cond holds, letting real time pass for the network (at most 10 s).</summary>
	static bool RunUntilReal(Func<bool> cond)
	{
		DateTime end = DateTime.UtcNow.AddSeconds(10);
		while (DateTime.UtcNow < end)
		{
			if (cond()) return true;
			EngineHost.Frame();
			Thread.Sleep(2);
		}
		return cond();
	}

	static GameObject NewObject(string name, GameObject parent = null)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform, false);
		return go;
	}

	// J38: the feedback (name, e-mail, title, comment) goes as a mail to the configured SMTP
	// server, and the send's callback runs once the server has taken it.
	[Fact]
	public void J38_FeedbackArrivesAsMail()
	{
		using var smtp = new MiniSmtpServer();
		var sender = BuildSendFeedback(smtp.Port);
		bool done = false;
		string error = null;
		sender.m_oErrorCallback += e => error = e;

		sender.SendFeedBack("vlad@example.org", "Vlad", "Crash in crypt", "The coffin floats away.", () => done = true);

		Assert.True(smtp.Messages.TryTake(out string mail, TimeSpan.FromSeconds(10)));
		Assert.Contains("To: feedback@test.invalid", mail);
		Assert.Contains("Crash in crypt", mail);
		Assert.Contains("Vlad", mail);
		Assert.Contains("vlad@example.org", mail);
		Assert.Contains("The coffin floats away.", mail);
		Assert.True(RunUntilReal(() => done));
		Assert.Null(error);
	}

	// J38, error path: when the server refuses the mail the error callback fires, then the
	// send's callback.
	[Fact]
	public void J38_RefusedMailCallsTheErrorCallback()
	{
		using var smtp = new MiniSmtpServer { Refuse = true };
		var sender = BuildSendFeedback(smtp.Port);
		bool done = false;
		string error = null;
		sender.m_oErrorCallback += e => error = e;

		sender.SendFeedBack("vlad@example.org", "Vlad", "Title", "Comment", () => done = true);

		Assert.True(RunUntilReal(() => done));
		Assert.NotNull(error);
		Assert.Empty(smtp.Messages);
	}

	static SendFeedback BuildSendFeedback(int port)
	{
		var sender = NewObject("SendFeedback").AddComponent<SendFeedback>();
		sender.m_sSmtpHost = "127.0.0.1";
		sender.m_iSmtpPort = port;
		sender.m_sMailTo = "feedback@test.invalid";
		return sender;
	}

	// J39: TextFromUrl shows the text the URL serves.
	[Fact]
	public void J39_TextFromUrlShowsTheServedText()
	{
		using var http = new MiniHttpServer("News of the night: the moon is full.");
		var text = BuildTextFromUrl(http.Url);

		Assert.True(RunUntilReal(() => text.text == "News of the night: the moon is full."));
	}

	// J39, error path: an unreachable URL leaves the text as it was and is logged.
	[Fact]
	public void J39_UnreachableUrlIsLogged()
	{
		string url = "http://127.0.0.1:" + MiniHttpServer.FreePort() + "/text/";
		var text = BuildTextFromUrl(url);
		text.text = "before";

		Assert.True(RunUntilReal(() => EngineHost.Logs.Any(l => l.Contains("Can't retreive text from " + url))));
		Assert.Equal("before", text.text);
	}

	static TextMeshProUGUI BuildTextFromUrl(string url)
	{
		var go = NewObject("TextFromUrl");
		var text = NewObject("Text", go).AddComponent<TextMeshProUGUI>();
		var fromUrl = go.AddComponent<TextFromUrl>();
		fromUrl.m_oUrl = url;
		fromUrl.m_oTextUI = text;
		return text;
	}
}
