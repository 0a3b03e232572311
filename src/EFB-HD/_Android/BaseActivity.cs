/*
 * Base activities that host one lazily created WebView and give subclasses virtual hooks for its
 * life cycle. InitThisView builds and configures the WebView once, then calls
 * AfterFirstWebviewInit. WebviewDocumentLoaded sets a flag that OnResume clears, so a subclass can
 * tell whether a document was loaded since the last resume.
 */
using Android.Webkit;
using Android.Content.Res;
using Android.App;
using Android.Views;
using Android.Widget;
using Android.Content;


namespace EFBHD
{
	public class BaseBaseActivity : Android.App.Activity
	{
		public BaseBaseActivity()
		{
		}

		public override void OnBackPressed()
		{
			// Back presses are handed to the parent activity instead of running this activity's
			// default handling.
			this.Parent.OnBackPressed();
		}
	}

	public class BaseActivity : BaseBaseActivity
	{
		protected WebView webview;
		protected FrameLayout webviewPlaceholder;

		protected bool ResumeIsFromWebviewDocumentLoaded = false;
		protected bool IsFirstTime = true;

		public BaseActivity()
		{
		}

		public override void OnConfigurationChanged(Configuration newConfig)
		{
			if (webview != null)
			{
				// Detaches the WebView from its placeholder, since a view that still has a parent
				// can't be added to another layout.
				webviewPlaceholder.RemoveView(webview);
			}
			base.OnConfigurationChanged(newConfig);
		}

		protected override void OnResume ()
		{
			base.OnResume ();
			this.ResumeIsFromWebviewDocumentLoaded = false;
		}

		public virtual void AfterFirstWebviewInit()
		{
			
		}

		public virtual void NonPdfFileWasLoaded()
		{
			
		}

		public virtual void WebviewDocumentLoaded()
		{
			this.ResumeIsFromWebviewDocumentLoaded = true;
		}

		public virtual void WebviewDocumentUnloaded()
		{
			
		}

		public virtual void InitThisView()
		{
			// Runs only once per activity. Later calls reuse the existing WebView and don't fire
			// AfterFirstWebviewInit again.
			if (webview == null)
			{
				webview = new WebView(this);
				webview.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.FillParent, ViewGroup.LayoutParams.FillParent);
				webview.Settings.JavaScriptEnabled = true;
				webview.Settings.LoadWithOverviewMode = true;
				webview.ScrollBarStyle = ScrollbarStyles.OutsideOverlay;
				webview.ScrollbarFadingEnabled = true;
				webview.Settings.UseWideViewPort = true;
				webview.Settings.BuiltInZoomControls = true;

				AfterFirstWebviewInit();
			}
		}
	}
}
