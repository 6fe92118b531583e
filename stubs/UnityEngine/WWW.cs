// Stands in for UnityEngine.WWW (the old web request API): a GET handed on to .NET's HttpClient.
// It is a CustomYieldInstruction, so a coroutine that yields it waits until the request is done.
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction
	{
		private static readonly HttpClient s_oClient = new HttpClient();

		private volatile bool m_bDone;
		private byte[] m_oBytes = new byte[0];
		private string m_sError;
		private string m_sCharset;

		/// <summary>Starts a GET of url.</summary>
		public WWW(string url)
		{
			Uri oUri;
			if (!Uri.TryCreate(url, UriKind.Absolute, out oUri) || (oUri.Scheme != Uri.UriSchemeHttp && oUri.Scheme != Uri.UriSchemeHttps))
			{
				m_sError = "Invalid URL: " + url;
				m_bDone = true;
				return;
			}
			System.Threading.Tasks.Task.Run(() => Fetch(oUri));
		}

		private async System.Threading.Tasks.Task Fetch(Uri oUri)
		{
			try
			{
				using (HttpResponseMessage oResponse = await s_oClient.GetAsync(oUri).ConfigureAwait(false))
				{
					m_oBytes = await oResponse.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					if (oResponse.Content.Headers.ContentType != null)
					{
						m_sCharset = oResponse.Content.Headers.ContentType.CharSet;
					}
					if (!oResponse.IsSuccessStatusCode)
					{
						m_sError = (int)oResponse.StatusCode + " " + oResponse.ReasonPhrase;
					}
				}
			}
			catch (Exception e)
			{
				m_sError = e.InnerException != null ? e.Message + " (" + e.InnerException.Message + ")" : e.Message;
			}
			m_bDone = true;
		}

		/// <summary>Null while loading or on success; the reason otherwise (e.g. "404 Not Found").</summary>
		public string error
		{
			get { return m_bDone ? m_sError : null; }
		}

		/// <summary>The response body as text, in the response's charset (UTF-8 when none is given); empty until done.</summary>
		public string text
		{
			get
			{
				if (!m_bDone)
				{
					return string.Empty;
				}
				Encoding oEncoding = Encoding.UTF8;
				if (!string.IsNullOrEmpty(m_sCharset))
				{
					try
					{
						oEncoding = Encoding.GetEncoding(m_sCharset.Trim('"'));
					}
					catch (ArgumentException)
					{
					}
				}
				string sText = oEncoding.GetString(m_oBytes);
				// A byte order mark is not part of the text.
				return sText.Length > 0 && sText[0] == '\uFEFF' ? sText.Substring(1) : sText;
			}
		}

		public override bool keepWaiting
		{
			get { return !m_bDone; }
		}
	}
}
