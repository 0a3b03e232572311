/*
 * Applies saved weather choices to a WebView by loading a sequence of URLs from string resources.
 * Construction stores the application and the view and immediately runs the pass. The satellite
 * URL always loads first. Six boolean preferences then each add one URL when true, and unset keys
 * count as false.
 */
using System;
using Android.App;
using Android.Webkit;
using Android.Preferences;

namespace EFBHD
{
	public class HideShowWeather
	{
		private WebView webview;
		private Application application;

		public HideShowWeather (Application application, WebView webview)
		{
			this.webview = webview;
			this.application = application;
			// Runs last so both fields are set before use. Each new instance repeats the whole
			// sequence of loads.
			DoHideShowWeather ();
		}

		private void DoHideShowWeather()
		{
			var prefs = PreferenceManager.GetDefaultSharedPreferences(application);

			//clouds are always visible
			webview.LoadUrl (application.GetString(Resource.String.url_weather_showsat));

			// Key and URL names differ for two layers: the radar key loads the rain URL, and the
			// gairmet key below loads the airmet URL.
			if(prefs.GetBoolean(application.GetString(Resource.String.pref_key_weather_category_showradar), false))
			{
				webview.LoadUrl (application.GetString(Resource.String.url_weather_showrain));
			}
			if(prefs.GetBoolean(application.GetString(Resource.String.pref_key_weather_category_showwind), false))
			{
				webview.LoadUrl (application.GetString(Resource.String.url_weather_showwind));
			}
			if(prefs.GetBoolean(application.GetString(Resource.String.pref_key_weather_category_showlocalpws), false))
			{
				webview.LoadUrl (application.GetString(Resource.String.url_weather_showlocalpws));
			}
			if(prefs.GetBoolean(application.GetString(Resource.String.pref_key_weather_category_showmetars), false))
			{
				webview.LoadUrl (application.GetString(Resource.String.url_weather_showmetars));
			}
			if(prefs.GetBoolean(application.GetString(Resource.String.pref_key_weather_category_showtafs), false))
			{
				webview.LoadUrl (application.GetString(Resource.String.url_weather_showtafs));
			}
			if(prefs.GetBoolean(application.GetString(Resource.String.pref_key_weather_category_showgairmet), false))
			{
				webview.LoadUrl (application.GetString(Resource.String.url_weather_showairmet));
			}
		}
	}
}
