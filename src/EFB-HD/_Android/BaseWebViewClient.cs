using System;
using Android.Webkit;

namespace EFBHD
{
	public class BaseWebViewClient : WebViewClient
	{
		public BaseWebViewClient()
		{
		}

		public override bool ShouldOverrideUrlLoading(WebView view, string url)
		{
			// keep links inside this webview
			view.LoadUrl(url);
			return true;
		}

		public override void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl)
		{
			// if app can't get to server, tell the user to check the settings
			view.LoadUrl(view.Context.GetString(Resource.String.webview_urlOnError));
		}
	}
}
