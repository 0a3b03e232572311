/*
 * Resolves the app's user-configurable folders. Each public method reads a preference keyed by a
 * resource string, falling back to a resource default. It then places the value under external
 * storage and ensures a trailing separator, so external storage "/sdcard" with the value "charts"
 * gives "/sdcard/charts/". Preferences are read on every call, so a changed setting applies to the
 * next lookup.
 */
using System.IO;
using Android.App;
using Android.Content;
using Android.Preferences;

namespace EFBHD
{
	public static class FolderLocations
	{
		static Context GetContext()
		{
			return Application.Context;
		}

		static ISharedPreferences GetPrefs()
		{
			return PreferenceManager.GetDefaultSharedPreferences(GetContext());
		}

		/// <summary>
		/// Adds the separator only when it is missing, so applying it twice gives the same result.
		/// </summary>
		static string AppendSeparator(string folder)
		{
			string sep = Path.DirectorySeparatorChar.ToString();
			if (!folder.EndsWith(sep))
			{
				folder += sep;
			}
			return folder;
		}

		public static string ChartsFolder()
		{
			var settings = GetPrefs();
			var folder = settings.GetString(GetContext().GetString(Resource.String.chartsfolder), GetContext().GetString(Resource.String.chartsfolderdefaultvalue));
			// If the stored value is a rooted path, Path.Combine returns it as is and external
			// storage is ignored.
			return AppendSeparator(System.IO.Path.Combine(Android.OS.Environment.ExternalStorageDirectory.ToString(), folder));
		}

		public static string ManualsFolder()
		{
			var settings = GetPrefs();
			var folder = settings.GetString(GetContext().GetString(Resource.String.manualsfolder), GetContext().GetString(Resource.String.manualsfolderdefaultvalue));
			return AppendSeparator(System.IO.Path.Combine(Android.OS.Environment.ExternalStorageDirectory.ToString(), folder));
		}

		public static string FlightplansFolder()
		{
			var settings = GetPrefs();
			var folder = settings.GetString(GetContext().GetString(Resource.String.flightplansfolder), GetContext().GetString(Resource.String.flightplansfolderdefaultvalue));
			return AppendSeparator(System.IO.Path.Combine(Android.OS.Environment.ExternalStorageDirectory.ToString(), folder));
		}

		public static string ConvertedPdfsFolder()
		{
			var settings = GetPrefs();
			var folder = settings.GetString(GetContext().GetString(Resource.String.convertedpdfsfolder), GetContext().GetString(Resource.String.convertedpdfsfolderdefaultvalue));
			return AppendSeparator(System.IO.Path.Combine(Android.OS.Environment.ExternalStorageDirectory.ToString(), folder));
		}

		public static string WXLinksFolder()
		{
			var settings = GetPrefs();
			var folder = settings.GetString(GetContext().GetString(Resource.String.wxlinksfolder), GetContext().GetString(Resource.String.wxlinksfolderdefaultvalue));
			return AppendSeparator(System.IO.Path.Combine(Android.OS.Environment.ExternalStorageDirectory.ToString(), folder));
		}
	}
}
