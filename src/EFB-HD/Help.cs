using Android.App;
using Android.Content.Res;
using Android.OS;
using Android.Widget;

namespace EFBHD
{
	[Activity(Label = "Help")]
	public class Help : BaseActivity
	{
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			SetContentView(Resource.Layout.Help);

			InitThisView();

			//show the help page in the placeholder
			webviewPlaceholder = FindViewById<FrameLayout>(Resource.Id.webviewHelpPlaceholder);
			webviewPlaceholder.AddView(webview);
			webview.SetWebViewClient(new BaseWebViewClient());
			webview.LoadUrl(GetString(Resource.String.webpage_help));
		}

		public override void OnConfigurationChanged(Configuration newConfig)
		{
			base.OnConfigurationChanged(newConfig);

			//keep the layout, and put the same webview back in its placeholder
			webviewPlaceholder.AddView(webview);
		}
	}
}
