/*
 * Stands in for Unity 4's WWW and WWWForm: a real HTTP GET, or a POST of the form's fields, that
 * the scripts poll with isDone.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine {
	public class WWWForm {
		public List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) {
			fields.Add(new KeyValuePair<string, string>(fieldName, value));
		}

		public void AddField(string fieldName, int i) {
			AddField(fieldName, i.ToString());
		}
	}

	public class WWW {
		static HttpClient client = new HttpClient();
		Task request;

		public WWW(string url) {
			request = Send(client.GetAsync(url));
		}

		public WWW(string url, WWWForm form) {
			request = Send(client.PostAsync(url, new FormUrlEncodedContent(form.fields)));
		}

		async Task Send(Task<HttpResponseMessage> sending) {
			try {
				HttpResponseMessage response = await sending;
				text = await response.Content.ReadAsStringAsync();
				if(!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			} catch(Exception e) {
				error = e.Message;
			}
		}

		public bool isDone { get { return request.IsCompleted; } }
		public string text { get; private set; }
		public string error { get; private set; }
	}
}
