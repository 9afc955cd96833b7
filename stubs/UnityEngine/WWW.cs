// Stand-in for Unity's WWW: a real HTTP request, made at once (the form's fields posted), with the answer's text,
// its error, and a texture of the PNG that came back (as in Unity, an 8x8 placeholder when no image came back).
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;

namespace UnityEngine {

	public class WWW {
		static HttpClient http = new HttpClient();
		public byte[] bytes = new byte[0];
		public string error;

		public WWW(string url, WWWForm form = null) {
			try {
				HttpResponseMessage response = form == null ? http.GetAsync(url).Result : http.PostAsync(url, new FormUrlEncodedContent(form.fields)).Result;
				bytes = response.Content.ReadAsByteArrayAsync().Result;
				if (!response.IsSuccessStatusCode)
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
			} catch (Exception e) {
				error = (e.InnerException ?? e).Message;
			}
		}

		public string text => Encoding.UTF8.GetString(bytes);

		public Texture2D texture {
			get {
				Texture2D texture = new Texture2D(8, 8);
				texture.LoadImage(bytes);
				return texture;
			}
		}
	}

	public class WWWForm {
		internal Dictionary<string, string> fields = new Dictionary<string, string>();
		public void AddField(string fieldName, string value) { fields[fieldName] = value; }
	}
}
