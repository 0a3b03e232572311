/*
 * Background task that asks a server which navaid and chart entitlements the registered user has.
 * DoInBackground reads the stored last name and code from default shared preferences, builds the
 * request URL and keeps the raw response text in a field. OnPostExecute then runs on the UI thread
 * and turns that text into Globals flags. If the user is registered, it loads the resume page into
 * the given WebView.
 */
using System;
using Android.Preferences;
using Android.OS;
using Android.App;
using Android.Webkit;

namespace EFBHD
{
	public class GetNavaidChartsEntitlementTask1 : AsyncTask
	{
		/// <summary>
		/// Written by DoInBackground and read by OnPostExecute. It stays empty when the request
		/// fails.
		/// </summary>
		string responseFromServer = string.Empty;

		Android.App.Application application;
		Android.Webkit.WebView webview;

		public GetNavaidChartsEntitlementTask1(Android.App.Application application, Android.Webkit.WebView webview)
		{
			this.application = application;
			this.webview = webview;
		}

		protected override void OnPreExecute()
		{
			base.OnPreExecute();
		}

		protected override Java.Lang.Object DoInBackground(params Java.Lang.Object[] @params)
		{
			var prefs = PreferenceManager.GetDefaultSharedPreferences(application);
			// Stored values may be missing. Null is kept and formats into the URL as an empty
			// string.
			string registeredLastname = prefs.GetString(application.GetString(Resource.String.registered_lastname_key), null);         
			if (registeredLastname != null)
			{
				registeredLastname = registeredLastname.Trim();
			}
			string registeredSixDigitCode = prefs.GetString(application.GetString(Resource.String.registered_sixdigitcode_key), null);
			if (registeredSixDigitCode != null)
			{
				// Spaces are stripped, so " 12 34 56 " becomes "123456". A result under four
				// characters, such as "1 2 3" giving "123", is turned into null.
				registeredSixDigitCode = registeredSixDigitCode.Trim().Replace(" ", string.Empty);
			}
			if (registeredSixDigitCode != null && registeredSixDigitCode.Length < 4)
			{
				registeredSixDigitCode = null;
			}

			// The URL template is fetched through ValleTixJson.FetchValue with a resource key. Any
			// {0} and {1} placeholders in it receive the last name and the code.
			string url = ValleTixJson.FetchValue (application, application.GetString(Resource.String.observeServerUrl));
			string urlString = string.Format(url, registeredLastname, registeredSixDigitCode);

			try
			{
				var request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(urlString);
				request.Method = application.GetString(Resource.String.httpWebRequestGetMethod);
				request.ContentType = application.GetString(Resource.String.httpWebRequestContentType);
				// The read/write timeout comes from an integer resource, in milliseconds.
				request.ReadWriteTimeout = application.Resources.GetInteger(Resource.Integer.responseTimeoutMilliseconds);

				var response = request.GetResponse();
				var responseStream = response.GetResponseStream();
				var streamReader = new System.IO.StreamReader(responseStream);
				responseFromServer = streamReader.ReadToEnd();
				streamReader.Close();
				response.Close();
			}
			catch
			{
				// Any failure, including a malformed URL, a network error or a timeout, leaves an
				// empty response. OnPostExecute treats an empty response as not registered.
				responseFromServer = string.Empty;
			}
			return true;
		}

		protected override void OnPostExecute(Java.Lang.Object result)
		{
			base.OnPostExecute(result);

			// Reset first so an empty or failed response always ends unregistered.
			Globals.NavaidsRegistered = false;

			// Chart flags change only when the server returned text. Otherwise they keep their
			// previous values.
			if (!string.IsNullOrEmpty(responseFromServer))
			{
				// Each entitlement is a plain substring test of the raw response against a
				// resource string.
				Globals.NavaidsRegistered = responseFromServer.Contains(application.GetString(Resource.String.entitlements_navaidregistered));
				Globals.Charts_showuswac = responseFromServer.Contains(application.GetString(Resource.String.entitlements_charts_showuswac));
				Globals.Charts_showustac = responseFromServer.Contains(application.GetString(Resource.String.entitlements_charts_showustac));
				Globals.Charts_showussec = responseFromServer.Contains(application.GetString(Resource.String.entitlements_charts_showussec));
				Globals.Charts_showuserl = responseFromServer.Contains(application.GetString(Resource.String.entitlements_charts_showuserl));
				Globals.Charts_showuserh = responseFromServer.Contains(application.GetString(Resource.String.entitlements_charts_showuserh));
				Globals.Charts_showusheli = responseFromServer.Contains(application.GetString(Resource.String.entitlements_charts_showusheli));
				Globals.Charts_showaksec = responseFromServer.Contains(application.GetString(Resource.String.entitlements_charts_showaksec));
				Globals.Charts_showakwac = responseFromServer.Contains(application.GetString(Resource.String.entitlements_charts_showakwac));
				Globals.Charts_shownzaero = responseFromServer.Contains(application.GetString(Resource.String.entitlements_charts_shownzaero));
				Globals.Charts_showauonc = responseFromServer.Contains(application.GetString(Resource.String.entitlements_charts_showauonc));
				Globals.Charts_showsaonc = responseFromServer.Contains(application.GetString(Resource.String.entitlements_charts_showsaonc));
				Globals.Charts_showeuonc = responseFromServer.Contains(application.GetString(Resource.String.entitlements_charts_showeuonc));
				Globals.Charts_showcaonc = responseFromServer.Contains(application.GetString(Resource.String.entitlements_charts_showcaonc));
				// This chart is switched on whenever any response arrived, regardless of its
				// content.
				Globals.Charts_showcuwac = true;
			}

			if (Globals.NavaidsRegistered)
			{
				// Only a registered user gets the resume page loaded into the WebView.
				webview.LoadUrl(application.GetString(Resource.String.webview_urlOnResume));
			}
		}
	}
}
