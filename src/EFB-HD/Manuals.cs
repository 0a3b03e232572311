using System;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace EFBHD
{
	[Activity(Label = "Manuals")]
	public class Manuals : BaseChartsManualsActivity
	{
		ImageView buttonLeft;
		ImageView buttonHome;
		ImageView buttonNavigate;
		ImageView buttonRight;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			SetContentView(Resource.Layout.ManualsLayout);

			InitThisView();

			//menu left button
			buttonLeft = FindViewById<ImageView>(Resource.Id.buttonLeft);
			buttonLeft.SetAlpha(Resources.GetInteger(Resource.Integer.transparency));
			buttonLeft.Click += delegate
				{
					if (Globals.DoSDCardCheck() == false)
						return;

					//set the initial x coord for the transition animation, which displays the thumbnail when document is loaded
					PdfHelper.ThumbnailStartX = (buttonLeft.Left * 2) + (buttonLeft.Width * 2);

					//prepare filepicker for manuals folder
					Globals.FilePickerBaseFolder = FolderLocations.ManualsFolder();
					Globals.FilePickerLastFolder = string.Empty;
					if (Globals.FilePickerLastFolderManuals != string.Empty)
						Globals.FilePickerLastFolder = Globals.FilePickerLastFolderManuals;
					Globals.FilePickerTitlePrefix = "MANUALS - ";
					Globals.FilePickerWebview = webview;
					StartActivityForResult(typeof(FilePicker), Resources.GetInteger(Resource.Integer.MANUALS_ACTIVITY_FILEPICKER));
				};

			//menu home button
			buttonHome = FindViewById<ImageView>(Resource.Id.buttonHome);
			buttonHome.SetAlpha(Resources.GetInteger(Resource.Integer.transparency));
			buttonHome.Click += delegate
				{
					webview.ScrollTo (0, 0);
				};

			//menu navigate button
			buttonNavigate = FindViewById<ImageView>(Resource.Id.buttonNavigate);
			buttonNavigate.SetAlpha(Resources.GetInteger(Resource.Integer.transparency));
			buttonNavigate.Click += delegate {
				StartActivityForResult (typeof(PDFNavigator), Resources.GetInteger (Resource.Integer.PDF_NAVIGTAOR_REQUEST));
			};

			//menu right button
			buttonRight = FindViewById<ImageView>(Resource.Id.buttonRight);
			buttonRight.SetAlpha(Resources.GetInteger(Resource.Integer.transparency));
			buttonRight.Click += delegate
				{
					//clear the viewing area
					ClearThisWebview();
				};
		}

		void SetClearBackground(bool clear)
		{
			RelativeLayout rlBackground = FindViewById<RelativeLayout>(Resource.Id.webviewBackgroundFrame);
			if (rlBackground == null)
				return;

			if (clear)
			{
				//make sure no background covers the webview frame
				rlBackground.SetBackgroundDrawable(null);
				GC.Collect();
			}
			else
				rlBackground.SetBackgroundDrawable(Resources.GetDrawable(Resource.Drawable.background_tablet));
		}

		protected override void OnPause()
		{
			base.OnPause();
			SetClearBackground(true);
		}

		protected override void OnResume()
		{
			//set a backround app image
			if (ResumeIsFromWebviewDocumentLoaded == false)
				SetClearBackground(false);

			base.OnResume();
		}

		public override void WebviewDocumentLoaded()
		{
			base.WebviewDocumentLoaded();

			SetClearBackground(true);

			//display navigation buttons if a PDF document with pages was loaded
			buttonHome.Visibility = ViewStates.Visible;
			buttonNavigate.Visibility = ViewStates.Visible;
		}


		public override void WebviewDocumentUnloaded()
		{
			base.WebviewDocumentUnloaded();

			SetClearBackground(false);

			//hide navigation buttons as no PDF document with pages is loaded
			buttonHome.Visibility = ViewStates.Gone;
			buttonNavigate.Visibility = ViewStates.Gone;
		}

		public override void InitThisView()
		{
			base.InitThisView();

			//when rotating or first creating the activity, we need to add the webiew to the placeholder again
			webviewPlaceholder = FindViewById<FrameLayout>(Resource.Id.webviewPlaceholder);
			webviewPlaceholder.AddView(webview);
		}

		public override void OnConfigurationChanged(Configuration newConfig)
		{
			base.OnConfigurationChanged(newConfig);

			//load the correct layout for portrait or landscape mode, but re-use the current webview to show the pdf
			SetContentView(Resource.Layout.ManualsLayout);
			InitThisView();
		}

		public override void AfterFirstWebviewInit()
		{
			base.AfterFirstWebviewInit();

			//clear and re-load the webview with our new client, so the gestures work
			ClearThisWebview();
			webview.SetWebViewClient(new ManualsWebViewClient());
		}

		public override void NonPdfFileWasLoaded()
		{
			base.NonPdfFileWasLoaded();
			//a file was loaded in the viewing area which is not a PDF document - hide the navigation buttons
			buttonHome.Visibility = ViewStates.Gone;
			buttonNavigate.Visibility = ViewStates.Gone;
		}
	}

	public class ManualsWebViewClient : BaseWebViewClient
	{
	}
}
