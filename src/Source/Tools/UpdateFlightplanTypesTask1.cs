/*
 * Refreshes the list of known flightplan types from the server, then labels each flightplan in the
 * list by its file extension. OnPreExecute shows a progress dialog. DoInBackground posts a request
 * and writes the reply to the types file; if the request fails it writes the saved list instead,
 * or an empty JSON array. OnPostExecute reads that file back on the UI thread. Extensions owned by
 * one type are resolved directly, shared extensions go through the per-file cache, and any file
 * still unknown gets its own UpdateFlightplanTypesTask2 before the icons task starts with the same
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Json;
using System.Net;
using System.Text;

using Android.Content;
using Android.OS;
using Android.Widget;
using Android.App;

namespace EFBHD
{
	public class UpdateFlightplanTypesTask1 : AsyncTask
	{
		Context context;
		List<Flightplan> flightplans;
		string url;
		IListAdapter listAdapter;
		ProgressDialog progress;
		
		public UpdateFlightplanTypesTask1 (Context context, List<Flightplan> flightplans, string url, IListAdapter listAdapter) : base()
		{
			this.context = context;
			this.flightplans = flightplans;
			this.url = url;
			this.listAdapter = listAdapter;
		}
		
		protected override void OnPreExecute ()
		{
			base.OnPreExecute ();
			
			// Kept in a field rather than closed here, because OnPostExecute hands this dialog on
			// to UpdateFlightplanIconsTask1.
			progress = ProgressDialog.Show(context, context.GetString(Resource.String.FLIGHTPLAN_ICONS_TITLE), context.GetString(Resource.String.FLIGHTPLAN_ICONS_MESSAGE));
		}
		
		protected override Java.Lang.Object DoInBackground (params Java.Lang.Object[] @params)
		{
			string result;
			
			string message = context.GetString(Resource.String.FLIGHTPLAN_TYPES);
			string filename = new FlightplanTypesFilename().GetFilename(context);

			// ContentLength below is set from this UTF-8 byte count, not from the string's
			// character count.
			var data = Encoding.UTF8.GetBytes(message);
			
			try
			{	
				var request = (HttpWebRequest)WebRequest.Create(url);
				request.Method = context.GetString(Resource.String.WEBREQUEST_METHOD);
				request.ContentType = context.GetString(Resource.String.WEBREQUEST_CONTENT_TYPE);
				request.ContentLength = data.Length;
				request.ReadWriteTimeout = context.Resources.GetInteger(Resource.Integer.WEBREQUEST_READ_TIMEOUT);
				
				var stream = request.GetRequestStream();
				stream.Write(data, 0, data.Length);
				stream.Close();
				
				var response = request.GetResponse();
				var responseStream = response.GetResponseStream();
				var reader = new StreamReader(responseStream);
				
				result = reader.ReadToEnd();

				reader.Close();
				response.Close();
			}
			catch
			{
				//keep the types we have (none yet on a first run)
				result = File.Exists(filename) ? File.ReadAllText(filename) : "[]";
			}
				
			// The file is written even after a failure, so OnPostExecute always has something to
			// parse; on a failed first run that is "[]", and every flightplan stays unknown in the
			// first pass.
			using (StreamWriter writer = new StreamWriter(filename)) 
			{
				writer.Write(result);
			}

			return true;
		}
		
		protected override void OnPostExecute (Java.Lang.Object result)
		{
			base.OnPostExecute (result);

			string flightplanTypesFilename = new FlightplanTypesFilename().GetFilename(context);
			string flightplanCacheFilename = new FlightplanCacheFilename().GetFilename(context);

			JsonValue json;
			
			using(var reader = new StreamReader(flightplanTypesFilename))
			{
				json = JsonValue.Parse(reader.ReadToEnd());
			}
			
			Dictionary<string, int> planTypeCache = FlightplanUtils.GetPlanTypeCache(flightplanCacheFilename);
			
			string UNKNOWN = context.GetString(Resource.String.FLIGHTPLAN_TYPE_UNKNOWN);
			int UNKNOWN_PLAN_KEY = context.Resources.GetInteger(Resource.Integer.FLIGHTPLAN_TYPE_UNKNOWN_KEY);
			
			foreach(var flightplan in flightplans)
			{
				// Reset first, so a type left over from an earlier run cannot survive when nothing
				// matches now.
				flightplan.Key = UNKNOWN_PLAN_KEY;
				flightplan.Type = UNKNOWN;

				// For example "Route.FPL" gives "fpl"; a name with no extension gives an empty
				// string, which matches only an entry whose FileExt is empty.
				string ext = Path.GetExtension(flightplan.Filename).ToLower().TrimStart(new char[] { '.' });
				
				for(int i = 0; i < json.Count; i++)
				{
					// Entries flagged DuplicateExt == 1 are skipped, since the extension alone
					// cannot decide among them; the first matching entry wins.
					if(ext != null && (string)json[i]["FileExt"] == ext && (int)json[i]["DuplicateExt"] != 1)
					{
						flightplan.Key = (int)json[i]["PlanKey"];
						flightplan.Type = (string)json[i]["ShortDesc"];
						break;
					}
				}
				
				if(flightplan.Type == UNKNOWN)
				{
					// Second pass, for shared extensions: the key comes from the cache of earlier
					// server answers, looked up by the full filename.
					for(int i = 0; i < json.Count; i++)
					{
						if(	ext != null 
							&& (string)json[i]["FileExt"] == ext 
							&& (int)json[i]["DuplicateExt"] == 1 
							&& planTypeCache.ContainsKey(flightplan.Filename))
						{
							flightplan.Key = planTypeCache[flightplan.Filename];
							flightplan.Type = FlightplanUtils.GetPlanTypeDescFromPlankey(json, flightplan.Key);
							break;
						}
					}					
				}
				
				((FlightplansAdapter)listAdapter).NotifyDataSetChanged();

				// If we still don't know what kind of file it is, ask the network
				if(flightplan.Type == UNKNOWN) 
				{
					// Each still-unknown file gets its own task, which refreshes the adapter again
					// when its answer arrives.
					new UpdateFlightplanTypesTask2(context, flightplan, url, listAdapter).Execute();
				}
			}
			
			// Started once, after every flightplan has gone through both passes.
			new UpdateFlightplanIconsTask1(context, flightplans, url, listAdapter, progress).Execute();
		}
	}
}
