/*
 * Shows a PDF that was converted into per-page PNG images as one scrolling HTML page in a WebView.
 * It also keeps static state that other code reads afterwards: page count, page-name base,
 * selected file, the WebView and the open settings screen. Besides that, it consumes the
 * force-convert preference flag and computes MD5 hashes of files, whose hex form names the page
 * images.
 */
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Webkit;
using Android.Preferences;

namespace EFBHD
{
	public static class PdfHelper
	{
		public static int PageCount {get;set;}
		public static string BasePagename {get;set;}
		public static int ThumbnailStartX {get;set;}
		public static string SelectedPdfFile {get;set;}
		public static WebView WebViewForPDFNavigator {get;set;}
		public static Android.Preferences.PreferenceActivity SettingsActivity {get;set;}

		public static string GetPDFTempFilename()
		{
			return System.IO.Path.Combine(Globals.GetLocalStorageFolder(), Android.App.Application.Context.GetString(Resource.String.pdfTempFile));
		}

		public static void ShowConvertedPdfInWebview(Android.Webkit.WebView webview, string baseFilename)
		{
			WebViewForPDFNavigator = webview;

			int fullImageWidth = 75;
			int fullImageHeight = 50;
			string pdfPaneCss = "<style>" + 
				string.Format(".hiddenDiv {{visibility:hidden; width:{0}px; height:{1}px; float:left;}}", ThumbnailStartX, fullImageHeight) +
				string.Format(".previewDiv {{margin:3px; width:{0}px; height:{1}px; border:2px black solid; background-color:#000000; float:left;}}", fullImageWidth, fullImageHeight) +

				string.Format(".previewDiv img {{position:absolute; width:{0}px; height:{1}px; bottom:0px left:0px}}", fullImageWidth, fullImageHeight) +
				"</style>";

			string htmlStart = pdfPaneCss + "<html><head></head><body>";

			int pagesInPdf = 0;
			// Counts consecutive pages from _0 upward and stops at the first gap or at 200. For
			// example, with _0, _1 and _3 present, two pages are found.
			for (int i= 0;i < 200; i ++)
			{
				var pagename = string.Format("{0}_{1}.png", baseFilename, i);
				if (!File.Exists(pagename))
				{
					break;
				}
				pagesInPdf++;
			}

			PageCount = pagesInPdf;
			BasePagename = baseFilename;

			for (int i= 0;i < pagesInPdf; i ++)
			{
				var pagename = string.Format("{0}_{1}.png", baseFilename, i);
				// The anchors anchorpage0, anchorpage1 and so on let each page be reached by name
				// within the generated HTML.
				string anchorForPdfPage = string.Format("<a name=\"anchorpage{0}\"></a>", i);
				htmlStart += string.Format("{0}<img src=\"file://{1}\"/><br>",
					anchorForPdfPage, pagename);
			}

			htmlStart += "</body></html>";

			// The same HTML is also saved to the temp file in local storage.
			System.IO.File.WriteAllText(PdfHelper.GetPDFTempFilename(), htmlStart);

			webview.Settings.JavaScriptEnabled = true;
			webview.Settings.LoadWithOverviewMode = true;
			webview.ScrollBarStyle = ScrollbarStyles.OutsideOverlay;
			webview.ScrollbarFadingEnabled = true;
			webview.Settings.UseWideViewPort = true;
			webview.Settings.BuiltInZoomControls = true;

			webview.LoadDataWithBaseURL(string.Empty, htmlStart, "text/html", "UTF-8", string.Empty);
			webview.Visibility = ViewStates.Visible;
		}

		public static bool ForceConvertRequired()
		{
			ISharedPreferences settings = PreferenceManager.GetDefaultSharedPreferences(Application.Context);
			bool forceConvert = settings.GetBoolean(Application.Context.GetString(Resource.String.forceconvert), false);

			// Unlike the cache flags, this flag is written back to false on every call.
			ISharedPreferencesEditor editor = settings.Edit();
			editor.PutBoolean(Application.Context.GetString(Resource.String.forceconvert), false);
			editor.Commit();

			// Keeps the checkbox in an open settings screen in step with the reset value.
			if (SettingsActivity != null)
			{
				var pref = SettingsActivity.FindPreference(Application.Context.GetString(Resource.String.forceconvert)) as CheckBoxPreference;
				pref.Checked = false;
			}

			return forceConvert;
		}

		public static string GetMD5HashFromFile(string filename)
		{
			try
			{
				FileStream file = new FileStream(filename, System.IO.FileMode.Open);
				System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
				byte[] retVal = md5.ComputeHash(file);
				file.Close();

				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				for (int i = 0; i < retVal.Length; i++)
				{
					// Each byte becomes two lowercase hex digits, so the 16-byte MD5 gives 32
					// characters.
					sb.Append(retVal[i].ToString("x2"));
				}
				return sb.ToString();
			}
			catch
			{
				// Any exception while opening or hashing the file yields an empty string.
				return string.Empty;
			}
		}
	}
}
