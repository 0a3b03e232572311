using Android.App;
using Android.OS;
using Android.Preferences;

namespace EFBHD
{
	[Activity(Label = "Settings")]
	public class Settings : PreferenceActivity
	{
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			AddPreferencesFromResource(Resource.Xml.prefs_layout);

			//a forced conversion unticks its setting on this screen too
			PdfHelper.SettingsActivity = this;
		}

		protected override void OnResume()
		{
			base.OnResume();

			//show the size of each cache on its clear item
			ShowCacheSize(Resource.String.settings_clearDocumentCache, CacheManager.GetDocumentCacheSize());
			ShowCacheSize(Resource.String.settings_clearFlightplanCache, CacheManager.GetFlightplanCacheSize());
		}

		void ShowCacheSize(int keyId, long size)
		{
			// Both keys must exist in prefs_layout, since FindPreference returns null for an
			// unknown key.
			FindPreference(GetString(keyId)).Summary = string.Format(GetString(Resource.String.cache_size_summary), CacheManager.BytesToString(size));
		}
	}
}
