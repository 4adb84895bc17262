// Engine stand-in (not Unity): WWW and WWWForm over HttpClient, with file:// read from disk.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
	}

	public class WWW
	{
		readonly string url;
		readonly Task request;
		byte[] body = Array.Empty<byte>();
		string failure;

		public WWW(string url) : this(url, null) { }

		public WWW(string url, WWWForm form)
		{
			this.url = url;
			request = Task.Run(() => Fetch(form));
		}

		public bool isDone => request.IsCompleted;
		public string error { get { request.Wait(); return failure; } }
		public string text { get { request.Wait(); return Encoding.UTF8.GetString(body); } }
		/// <summary>
		/// Bytes that are not an image throw here. Unity gives a small placeholder texture instead.
		/// </summary>
		public Texture2D texture { get { request.Wait(); return Texture2D.Decode(body, url); } }

		public static string EscapeURL(string s) => WebUtility.UrlEncode(s);

		async Task Fetch(WWWForm form)
		{
			try
			{
				var uri = new Uri(url);
				if (uri.IsFile)
				{
					body = await File.ReadAllBytesAsync(uri.LocalPath);
					return;
				}
				// A new client reads HttpClient.DefaultProxy (http_proxy) each time.
				using var client = new HttpClient();
				using var answer = form == null ? await client.GetAsync(uri) : await client.PostAsync(uri, new FormUrlEncodedContent(form.fields));
				body = await answer.Content.ReadAsByteArrayAsync();
				if (!answer.IsSuccessStatusCode) failure = (int)answer.StatusCode + " " + answer.ReasonPhrase;
			}
			catch (Exception e)
			{
				failure = e.Message;
			}
		}
	}
}
