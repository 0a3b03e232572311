/*
 * Builds the flight plan cache file path by joining the app's private storage folder with a file
 * name from string resources.
 */
using System;
using Android.App;
using Android.Content;

namespace EFBHD
{
	public class FlightplanCacheFilename
	{
		public FlightplanCacheFilename()
		{
		}

		public string GetFilename(Context context)
		{
			return System.IO.Path.Combine(Globals.GetLocalStorageFolder(), context.GetString(Resource.String.filename_flightplancache));
		}
	}
}
