/*
 * Asks the server to classify one flightplan: it sends the classifier prefix followed by the
 * URL-encoded file contents and reads a plan key back as plain text. The key is turned into a
 * description using the types file that UpdateFlightplanTypesTask1 saved. Any key other than the
 * unknown key goes into the per-file cache, so later runs resolve that file without a request. A
 * failed request or a non-integer reply leaves the flightplan marked unknown, and OnPostExecute
 * refreshes the list adapter.
 */
using System;
using System.IO;
using System.Json;
using System.Net;
using System.Text;
using System.Web;


using Android.Content;
using Android.OS;
using Android.Widget;

namespace EFBHD
{
	public class UpdateFlightplanTypesTask2 : AsyncTask
	{
		Context context;
		Flightplan flightplan;
		string url;
		IListAdapter listAdapter;
		
		public UpdateFlightplanTypesTask2 (Context context, Flightplan flightplan, string url, IListAdapter listAdapter) : base()
		{
			this.context = context;
			this.flightplan = flightplan;
			this.url = url;
			this.listAdapter = listAdapter;
		}
		
		protected override void OnPreExecute ()
		{
			base.OnPreExecute ();
		}
		
		protected override Java.Lang.Object DoInBackground (params Java.Lang.Object[] @params)
		{
			string result;

			string message = context.GetString(Resource.String.FLIGHTPLAN_CLASSIFIER);
			string flightplanTypesFilename = new FlightplanTypesFilename().GetFilename(context);

			string UNKNOWN = context.GetString(Resource.String.FLIGHTPLAN_TYPE_UNKNOWN);
			int UNKNOWN_PLAN_KEY = context.Resources.GetInteger(Resource.Integer.FLIGHTPLAN_TYPE_UNKNOWN_KEY);
			string flightplanCacheFilename = new FlightplanCacheFilename().GetFilename(context);

			// The raw file text is URL-encoded before it is appended to the prefix, so its
			// characters cannot break up the request body.
			message += HttpUtility.UrlEncode(FlightplanUtils.GetFlightplanFromDisk(flightplan.Filename));
					
			var data = Encoding.UTF8.GetBytes(message);
			
			// Ask the network what the type of this file is
			try
			{
				var request = (HttpWebRequest)WebRequest.Create (url);
				request.Method = context.GetString(Resource.String.WEBREQUEST_METHOD);
				request.ContentType = context.GetString(Resource.String.WEBREQUEST_CONTENT_TYPE);
				request.ContentLength = data.Length;
				request.ReadWriteTimeout = context.Resources.GetInteger(Resource.Integer.WEBREQUEST_READ_TIMEOUT);

				var stream = request.GetRequestStream ();
				stream.Write (data, 0, data.Length);
				stream.Close ();

				var response = request.GetResponse ();
				var responseStream = response.GetResponseStream ();
				var reader = new StreamReader (responseStream);
				
				result = reader.ReadToEnd ();

				reader.Close ();
				response.Close ();
			}
			catch
			{
				// An empty string fails the int.TryParse below, so any network failure ends in the
				// unknown branch.
				result = string.Empty;
			}

			// Depends on the types file already existing; UpdateFlightplanTypesTask1 writes it
			// before it launches this task.
			StreamReader sr = new StreamReader(flightplanTypesFilename);
			JsonValue json = JsonValue.Parse(sr.ReadToEnd());
			sr.Close();

			int plankey;
			
			if(int.TryParse(result, out plankey))
			{
				flightplan.Key = plankey;
				flightplan.Type = FlightplanUtils.GetPlanTypeDescFromPlankey(json, flightplan.Key);

				// Unknown answers are not cached, so the same file is sent to the server again on
				// a later run.
				if(plankey != UNKNOWN_PLAN_KEY)
					FlightplanUtils.AddToPlanTypeCache(flightplan.Filename, flightplan.Key, flightplanCacheFilename);
			}
			else
			{
				flightplan.Key = UNKNOWN_PLAN_KEY;
				flightplan.Type = UNKNOWN;
			}
			
			return true;
		}
		
		protected override void OnPostExecute (Java.Lang.Object result)
		{
			base.OnPostExecute (result);
			
			((FlightplansAdapter)listAdapter).NotifyDataSetChanged();
		}		
	}
}
