// Stand-in for the Android platform: WebView without a renderer (Android.Webkit). It records each load and each
// `javascript:` call, fetches http(s) pages (redirects go to the client's ShouldOverrideUrlLoading), checks file:// paths
// (file:///android_asset/ is the Assets folder) and calls the WebViewClient back on the UI thread.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Android.Content;
using Android.Device;
using Android.Views;

namespace Android.Webkit
{
	public enum ClientError
	{
		Unknown = -1, Connect = -6, Timeout = -8, UnsupportedScheme = -10, FileNotFound = -14
	}

	public class WebSettings : Java.Lang.Object
	{
		public bool JavaScriptEnabled { get; set; }
		public bool LoadWithOverviewMode { get; set; }
		public bool UseWideViewPort { get; set; }
		public bool BuiltInZoomControls { get; set; }
	}

	public class WebViewClient : Java.Lang.Object
	{
		public virtual bool ShouldOverrideUrlLoading(WebView view, string url) { return false; }
		public virtual void OnPageFinished(WebView view, string url) { }
		public virtual void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl) { }
	}

	public class WebView : View
	{
		static readonly HttpClient http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }) { Timeout = TimeSpan.FromSeconds(30) };
		readonly List<string> loads = new List<string>();
		readonly List<string> scripts = new List<string>();
		WebViewClient client = new WebViewClient();
		int generation;

		public WebView(Context context) : base(context)
		{
		}

		public WebSettings Settings { get; } = new WebSettings();
		//the current page: a URL, or the base URL (about:blank when empty) of LoadDataWithBaseURL
		public string Url { get; private set; }
		//the HTML given to LoadDataWithBaseURL for the current page (null for a URL)
		public string Html { get; private set; }
		//the text of the last http(s) page fetched
		public string PageText { get; private set; }
		public IList<string> JavascriptCalls { get { lock (loads) return scripts.ToArray(); } }

		public void SetWebViewClient(WebViewClient client) { this.client = client ?? new WebViewClient(); }
		public void ClearView() { }

		public void LoadUrl(string url)
		{
			lock (loads)
			{
				loads.Add(url);
				if (url.StartsWith("javascript:", StringComparison.OrdinalIgnoreCase))
				{
					scripts.Add(url);
					return;
				}
			}
			var device = Droid.Cur;
			int g = ++generation;
			device.RunOnUi(() => { Url = url; Html = null; });
			if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
			{
				device.Pend(1);
				Task.Run(() => Fetch(device, url, g));
				return;
			}
			string path = null;
			if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
			{
				path = url.Substring(7).Split('#', '?')[0];
				if (path.StartsWith("/android_asset/"))
					path = System.IO.Path.Combine(device.Res.AssetDir, path.Substring(15));
			}
			device.Post(() =>
			{
				if (g != generation)
					return;
				if (url == "about:blank" || (path != null && File.Exists(path)))
					client.OnPageFinished(this, url);
				else if (path != null)
					client.OnReceivedError(this, ClientError.FileNotFound, "net::ERR_FILE_NOT_FOUND", url);
				else
					client.OnReceivedError(this, ClientError.UnsupportedScheme, "net::ERR_UNKNOWN_URL_SCHEME", url);
			});
		}

		async Task Fetch(Device.Device device, string url, int g)
		{
			try
			{
				for (int hops = 0; hops < 20; hops++)
				{
					HttpResponseMessage response;
					try
					{
						response = await http.GetAsync(url);
					}
					catch (Exception e)
					{
						var code = e is TaskCanceledException ? ClientError.Timeout : e.InnerException is System.Net.Sockets.SocketException ? ClientError.Connect : ClientError.Unknown;
						string failed = url;
						device.Post(() => { if (g == generation) client.OnReceivedError(this, code, e.Message, failed); });
						return;
					}
					var location = response.Headers.Location;
					if ((int)response.StatusCode >= 300 && (int)response.StatusCode < 400 && location != null)
					{
						string next = new Uri(new Uri(url), location).ToString();
						var decided = new TaskCompletionSource<bool>();
						device.Post(() =>
						{
							try
							{
								decided.SetResult(g != generation || client.ShouldOverrideUrlLoading(this, next));
							}
							catch
							{
								decided.SetResult(true);
								throw;
							}
						});
						if (await Task.WhenAny(decided.Task, Task.Delay(60000)) != decided.Task || decided.Task.Result)
							return;
						url = next;
						continue;
					}
					string text = await response.Content.ReadAsStringAsync();
					string final = url;
					device.Post(() =>
					{
						if (g != generation)
							return;
						Url = final;
						PageText = text;
						client.OnPageFinished(this, final);
					});
					return;
				}
			}
			finally
			{
				device.Pend(-1);
			}
		}

		public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl)
		{
			lock (loads)
				loads.Add("data: " + data);
			var device = Droid.Cur;
			int g = ++generation;
			string url = string.IsNullOrEmpty(baseUrl) ? "about:blank" : baseUrl;
			device.RunOnUi(() => { Url = url; Html = data; });
			device.Post(() => { if (g == generation) client.OnPageFinished(this, url); });
		}
	}
}
