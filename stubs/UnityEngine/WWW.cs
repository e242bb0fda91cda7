// Stand-in for the Unity engine: WWW and WWWForm, as real HTTP requests made with System.Net.Http.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	// The request is made when the WWW is created, so it is done at once.
	public class WWW
	{
		static readonly HttpClient client = new HttpClient();
		byte[] _bytes = new byte[0];

		public WWW(string url) : this(url, (WWWForm)null) { }
		public WWW(string url, WWWForm form)
		{
			this.url = url;
			try
			{
				HttpResponseMessage response = form == null ? client.GetAsync(url).Result : client.PostAsync(url, new FormUrlEncodedContent(form.fields)).Result;
				_bytes = response.Content.ReadAsByteArrayAsync().Result;
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e) { error = (e is AggregateException a ? a.GetBaseException() : e).Message; }
		}

		readonly string url;
		public bool isDone { get { return true; } }
		public string error { get; private set; }
		public byte[] bytes { get { return _bytes; } }
		public string text { get { return Encoding.UTF8.GetString(_bytes); } }
		public Texture2D texture { get { return new Texture2D(2, 2) { name = url }; } }
	}

	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
	}
}
