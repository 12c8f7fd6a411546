// Stand-in for Unity's WWW and WWWForm: a real HTTP POST made with HttpClient on a background task.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		List<string> fields = new List<string>();

		public void AddField(string fieldName, string value) { fields.Add(Uri.EscapeDataString(fieldName) + "=" + Uri.EscapeDataString(value)); }
		public byte[] data { get { return Encoding.UTF8.GetBytes(string.Join("&", fields)); } }
	}

	public class WWW : CustomYieldInstruction
	{
		static HttpClient client = new HttpClient();
		volatile bool done;
		public string text = "", error;

		public override bool keepWaiting { get { return !done; } }

		public WWW(string url, byte[] postData, Hashtable headers)
		{
			HttpRequestMessage req = new HttpRequestMessage(HttpMethod.Post, url) { Content = new ByteArrayContent(postData) };
			foreach (DictionaryEntry h in headers)
				if (!req.Headers.TryAddWithoutValidation((string)h.Key, "" + h.Value)) req.Content.Headers.TryAddWithoutValidation((string)h.Key, "" + h.Value);
			Task.Run(async () => {
				try {
					HttpResponseMessage res = await client.SendAsync(req);
					text = await res.Content.ReadAsStringAsync();
					if (!res.IsSuccessStatusCode) error = (int)res.StatusCode + " " + res.ReasonPhrase;
				} catch (Exception e) {
					error = e.Message;
				}
				done = true;
			});
		}
	}
}
