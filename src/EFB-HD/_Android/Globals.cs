/*
 * Process-wide static state shared between activities: map UI toggles, file-picker settings and
 * last folders, shared WebViews, and the entitlement flags that GetNavaidChartsEntitlementTask1
 * fills from the server response. It also resolves the app's private storage folder, used for
 * flight plan files, and checks whether external storage is mounted.
 */
using System;
using Android.Webkit;
using Android.Widget;
using Android.App;

namespace EFBHD
{
	public static class Globals
	{
		public static bool MapButtonsAreShowing {get;set;}
		public static bool MapCompassIsShowing {get;set;}
		public static bool MapHudIsShowing {get;set;}
		public static string SelectedWxFile {get;set;}
		public static WebView WebviewForFlightplans {get;set;}
		public static TextView HiddenJavascriptTextView {get;set;}
		public static string FilePickerBaseFolder {get;set;}
		public static string FilePickerTitlePrefix {get;set;}
		public static WebView FilePickerWebview {get;set;}
		public static string FilePickerLastFolderCharts {get;set;}
		public static string FilePickerLastFolderManuals {get;set;}
		/// <summary>
		/// Copied into the charts or manuals slot by BaseChartsManualsActivity when a folder picker
		/// returns.
		/// </summary>
		public static string FilePickerLastFolder {get;set;}

		public static bool NavaidsRegistered { get; set; }

		public static bool Charts_showuswac { get; set; }
		public static bool Charts_showustac { get; set; }
		public static bool Charts_showussec { get; set; }
		public static bool Charts_showuserl { get; set; }
		public static bool Charts_showuserh { get; set; }
		public static bool Charts_showusheli { get; set; }
		public static bool Charts_showaksec { get; set; }
		public static bool Charts_showakwac { get; set; }
		public static bool Charts_showcuwac { get; set; }
		public static bool Charts_shownzaero { get; set; }
		public static bool Charts_showauonc { get; set; }
		public static bool Charts_showsaonc { get; set; }
		public static bool Charts_showeuonc { get; set; }
		public static bool Charts_showcaonc { get; set; }

		public static bool WasConnected {get;set;}
		public static double LatestMagVar {get;set;}

		public static string GetLocalStorageFolder()
		{
			// Environment.SpecialFolder.Personal resolves to the app's private files folder on
			// Android.
			return System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
		}

		public static bool IsSDCardUsable()
		{
			// Storage counts as usable only in the mounted read-write state, so read-only or
			// removed media fail.
			return Android.OS.Environment.ExternalStorageState.Equals(Android.OS.Environment.MediaMounted);
		}

		public static bool DoSDCardCheck()
		{
			if (!Globals.IsSDCardUsable())
			{
				// Shows a long toast through the application context, so no activity reference is
				// needed.
				Android.Widget.Toast.MakeText(Android.App.Application.Context, Resource.String.sdCardNotUsable, ToastLength.Long).Show();
				return false;
			}
			return true;
		}
	}
}
