// Stand-in for UnityEngine.WWW: a real HTTP GET in the background, yielded from coroutines until done.
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		volatile bool done;
		byte[] data;
		string failure;

		public WWW (string url)
		{
			if (StandIn.Runtime.Offline) { failure = "no network"; done = true; return; }
			Task.Run(async () => {
				try
				{
					using (HttpResponseMessage response = await client.GetAsync(url))
					{
						data = await response.Content.ReadAsByteArrayAsync();
						if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
				catch (Exception e) { failure = e.Message; }
				done = true;
			});
		}

		public bool isDone { get { return done; } }

		/// <summary>A new texture from the bytes each time; 8x8 when they are no image or the download failed.</summary>
		public Texture2D texture
		{
			get
			{
				Texture2D tex = new Texture2D(2, 2);
				tex.LoadImage(done && failure == null ? data : null);
				return tex;
			}
		}

		/// <summary>Lets go of the downloaded bytes.</summary>
		public void Dispose () { data = null; }

		public static string EscapeURL (string s) { return WebUtility.UrlEncode(s); }
	}
}
