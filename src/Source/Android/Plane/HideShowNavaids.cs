/*
 * Applies saved map-data choices to a WebView by loading URLs from string resources, one per
 * layer. The constructor stores both arguments and then runs the whole pass, so building an
 * instance is its entire use. The runways URL loads first every time. Each of six checkbox keys,
 * the same ones the Navaids screen edits, adds its URL only when its stored value is true.
 */
using System;
using Android.App;
using Android.Webkit;
using Android.Preferences;

namespace EFBHD
{
	public class HideShowNavaids
	{
		private WebView webview;
		private Application application;

		public HideShowNavaids (Application application, WebView webview)
		{
			this.webview = webview;
			this.application = application;
			// Called after both fields are assigned, since the pass reads them.
			DoHideShowNavaids ();
		}

		private void DoHideShowNavaids()
		{
			var prefs = PreferenceManager.GetDefaultSharedPreferences(application);

			//runways always
			webview.LoadUrl (application.GetString(Resource.String.url_map_runways));

			// A key that was never saved reads as false, so its layer stays off by default.
			if(prefs.GetBoolean(application.GetString(Resource.String.pref_key_mapdata_navaids_airports), false))
			{
				webview.LoadUrl (application.GetString(Resource.String.url_map_airports));
			}

			if(prefs.GetBoolean(application.GetString(Resource.String.pref_key_mapdata_navaids_runwayendpoints), false))
			{
				webview.LoadUrl (application.GetString(Resource.String.url_map_runwayendpoints));
			}

			if(prefs.GetBoolean(application.GetString(Resource.String.pref_key_mapdata_navaids_runwaynumbers), false))
			{
				webview.LoadUrl (application.GetString(Resource.String.url_map_runwaynumbers));
			}

			if(prefs.GetBoolean(application.GetString(Resource.String.pref_key_mapdata_navaids_runwayvor), false))
			{
				webview.LoadUrl (application.GetString(Resource.String.url_map_runwayvor));
			}

			if(prefs.GetBoolean(application.GetString(Resource.String.pref_key_mapdata_navaids_runwayyou), false))
			{
				webview.LoadUrl (application.GetString(Resource.String.url_map_runwayyou));
			}

			if(prefs.GetBoolean(application.GetString(Resource.String.pref_key_mapdata_navaids_runwaymid), false))
			{
				webview.LoadUrl (application.GetString(Resource.String.url_map_runwaymid));
			}
		}
	}
}
