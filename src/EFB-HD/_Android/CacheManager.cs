/*
 * Reports and clears two on-disk caches: flightplan and chart cache files in the app's local
 * storage folder, matched by three filename prefixes from resources, and PNG page images of
 * converted PDFs. Sizes are totalled in bytes, and BytesToString can format them. Each cache has a
 * Required method that reads a one-shot preference flag and resets it. A caller checks that flag
 * once and then calls the matching Clear method, which deletes the files and shows a toast.
 */
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.Preferences;
using Android.Widget;
using System.Linq;

namespace EFBHD
{
	public static class CacheManager
	{
		/// <summary>
		/// Scales by powers of 1024 and keeps one decimal place. For example, 1536 gives place 1
		/// and 1.5, so the result is "1.5KB". The method works on the absolute value and restores
		/// the sign at the end.
		/// </summary>
		public static string BytesToString(long byteCount)
		{
			string[] suf = { "B", "KB", "MB", "GB", "TB", "PB", "EB" }; //Longs run out around EB
			// Zero is handled first because Math.Log(0) is negative infinity and could not index
			// the suffix array.
			if (byteCount == 0)
			{
				return "0" + suf[0];
			}
			long bytes = Math.Abs(byteCount);
			int place = Convert.ToInt32(Math.Floor(Math.Log(bytes, 1024)));
			double num = Math.Round(bytes / Math.Pow(1024, place), 1);
			return (Math.Sign(byteCount) * num).ToString() + suf[place];
		}

		public static long GetFlightplanCacheSize()
		{
			long retVal = 0;
			string chartsCacheTypesFilename = Android.App.Application.Context.GetString(Resource.String.filename_chartscachetypes);
			string flightplansCacheTypesFilename = Android.App.Application.Context.GetString(Resource.String.filename_flightplancache);
			string flighplanTypesFilename = Android.App.Application.Context.GetString(Resource.String.filename_flightplantypes);

			string[] files = System.IO.Directory.GetFiles(Globals.GetLocalStorageFolder());
			foreach(string file in files)
			{
				// This is a substring match on "/" plus each name, so any file whose name starts
				// with one of the three names is counted. ClearFlightplanCache uses the same test,
				// and the two should stay in step.
				if (file.Contains("/"+chartsCacheTypesFilename) || file.Contains("/"+flightplansCacheTypesFilename) || file.Contains("/"+flighplanTypesFilename))
				{
					retVal += new System.IO.FileInfo(file).Length;
				}
			}

			return retVal;
		}

		public static bool ClearFlightplanCacheRequired()
		{
			ISharedPreferences settings = PreferenceManager.GetDefaultSharedPreferences(Application.Context);
			// The flag is reset only when it is set, so true is returned once for each time the
			// setting is turned on.
			bool clearCache = settings.GetBoolean(Application.Context.GetString(Resource.String.settings_clearFlightplanCache), false);
			if (clearCache)
			{
				ISharedPreferencesEditor editor = settings.Edit();
				editor.PutBoolean(Application.Context.GetString(Resource.String.settings_clearFlightplanCache), false);
				editor.Commit();
			}
			return clearCache;
		}

		public static void ClearFlightplanCache()
		{
			string chartsCacheTypesFilename = Android.App.Application.Context.GetString(Resource.String.filename_chartscachetypes);
			string flightplansCacheTypesFilename = Android.App.Application.Context.GetString(Resource.String.filename_flightplancache);
			string flighplanTypesFilename = Android.App.Application.Context.GetString(Resource.String.filename_flightplantypes);

			string[] files = System.IO.Directory.GetFiles(Globals.GetLocalStorageFolder());
			foreach(string file in files)
			{
				if (file.Contains("/"+chartsCacheTypesFilename) || file.Contains("/"+flightplansCacheTypesFilename) || file.Contains("/"+flighplanTypesFilename))
				{
					System.IO.File.Delete(file);
				}
			}
			Android.Widget.Toast.MakeText(Android.App.Application.Context, Android.App.Application.Context.GetString(Resource.String.clearFlightplanCacheSuccessful), ToastLength.Long).Show();
		}

		public static long GetDocumentCacheSize()
		{
			var directory = new DirectoryInfo(FolderLocations.ConvertedPdfsFolder());
			if (!directory.Exists)
				return 0;
			// Counts every top-level PNG whose name has an underscore, a looser filter than the
			// one ClearDocumentCache deletes by.
			return directory.EnumerateFiles("*_*.png", SearchOption.TopDirectoryOnly).Sum(fi => fi.Length);
		}

		public static bool ClearDocumentCacheRequired()
		{
			ISharedPreferences settings = PreferenceManager.GetDefaultSharedPreferences(Application.Context);
			bool clearCache = settings.GetBoolean(Application.Context.GetString(Resource.String.settings_clearDocumentCache), false);
			if (clearCache)
			{
				ISharedPreferencesEditor editor = settings.Edit();
				editor.PutBoolean(Application.Context.GetString(Resource.String.settings_clearDocumentCache), false);
				editor.Commit();
			}
			return clearCache;
		}

		public static void ClearDocumentCache()
		{
			var pdfFolder = FolderLocations.ConvertedPdfsFolder();
			// Nothing is deleted unless storage is usable and the folder exists, but the toast
			// below is shown either way.
			if (Globals.IsSDCardUsable() && System.IO.Directory.Exists(pdfFolder))
			{
				string[] deleteMePdfs = System.IO.Directory.GetFiles(pdfFolder, "*_*.png");
				foreach (string thisFile in deleteMePdfs)
				{
					// Index 32 equals the length of the lowercase hex string from
					// PdfHelper.GetMD5HashFromFile, so a 32-character hash followed by "_0.png"
					// passes.
					string baseFilename = Path.GetFileName(thisFile);
					// only files whose names are "md5hashofpdf_##.png" will be deleted
					if (baseFilename.IndexOf("_") == 32)
					{
						System.IO.File.Delete(thisFile);
					}
				}
			}
			Android.Widget.Toast.MakeText(Android.App.Application.Context, Android.App.Application.Context.GetString(Resource.String.convertedPdfCacheCleared), ToastLength.Long).Show();
		}
	}
}
