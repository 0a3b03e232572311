using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace EFBHD
{
	// a single entry in the list of flightplans
	public class Flightplan
	{
		public string Type {get;set;}
		
		public string Description {get;set;}
		
		public string Filename {get;set;}
		
		public int Key {get;set;}
		
		public string IconFilename {get;set;}
	}
	
	public class PlankeyAndExtension
	{
		public int Plankey{ get; set; }
		public string FileExt { get; set; }		
	}	
	
	
	// an array of items from a parsed flightplan
	public class WaypointArray
	{
		public string Lat{get;set;}
		
		public string Lon{get;set;}

		public string Ident{get;set;}
	}
	
	// a collection of useful functions relating to flightplans
	public static class FlightplanUtils
	{
		// on some devices, the c# ToString() method of a double produces commas instead of decimals.
		// this tells us whether the current culture uses a comma as the decimal seperator
		public static bool MustChangeToComma()
		{
			// On a comma-decimal culture this formats as "123,45".
			var d = 123.45;
			var ds = d.ToString();
			return (ds.Contains(","));
		}

		
		// gets the type of a flightplan from the json object we already parsed
		public static string GetPlanTypeDescFromPlankey(System.Json.JsonValue json, int planKey)
		{			
			for (int i = 0; i < json.Count; i++) 
			{
				// The first entry whose PlanKey matches wins. The method returns null when none
				// matches.
				if ((int)json[i]["PlanKey"] == planKey)
				{					
					return (string)json[i]["ShortDesc"];
				}
			}
				
			return null;
		}
		

		// gets a flightplan's plan key from the json object we already parsed
		public static PlankeyAndExtension GetPlankeyFromPlanTypeDesc(System.Json.JsonValue json, string shortDescription)
		{
			var plankeyandext = new PlankeyAndExtension();
			for (int i = 0; i < json.Count; i++) 
			{
				// There is no break, so the last matching entry wins. With no match, Plankey stays
				// 0 and FileExt stays null.
				if ((string)json[i]["ShortDesc"] == shortDescription)
				{
					plankeyandext.Plankey = (int)json[i]["PlanKey"];
					plankeyandext.FileExt = (string)json[i]["FileExt"];
				}
			}
			
			return plankeyandext;
		}

		
		// loads a cache of flightplan keys and types from disk to avoid re-querying web server for data
		public static Dictionary<string, int> GetPlanTypeCache(string filename)
		{
			var d = new Dictionary<string, int>();
			
			if (System.IO.File.Exists(filename))
			{
				using (var sr = new System.IO.StreamReader (filename))
				{
					while (! sr.EndOfStream)							
			        {  						
			            var split = sr.ReadLine().Split('\t');
						// Each line must be "key<TAB>int". A later duplicate key overwrites an
						// earlier one. A line without a tab throws IndexOutOfRangeException, and a
						// non-number throws FormatException.
						d[split[0]] = Convert.ToInt32(split[1]);						
					}					
				}
			}
			
			return d;
		}
		
		public static string GetFlightplanFromDisk(string filename)
		{
			// This returns null when the file does not exist.
			string plantext = null;
			
			if (System.IO.File.Exists(filename))
			{
				using (var sr = new System.IO.StreamReader (filename))
				{
					plantext = sr.ReadToEnd();
				}
			}
			
			return plantext;
		}
		

		// appends an item to our cache of flightplan keys & types on disk
		public static void AddToPlanTypeCache(string key, int value, string filename)
		{
			try
			{
				// Append mode creates the file if needed. Any write failure is swallowed, so the
				// entry is simply missing from the cache next time.
				using (var sw = new System.IO.StreamWriter (filename, true))
				{
					// The tab-separated form must match what GetPlanTypeCache splits on.
					sw.WriteLine("{0}\t{1}", key, value);
				}
			}
			catch{}			
		}
		
			
		// parses the value for a particular key and returns it as a double (if possible), coverting decimals to commas if needed
		private static double GetDoubleFromDict(Dictionary<string, string> dictionary, string key)
		{
			string s = string.Empty;
			double d = 0;
			
			dictionary.TryGetValue(key, out s);
			
			if (MustChangeToComma())
				s = s.Replace(".",",");
			
			if (double.TryParse(s, out d))
				return d;
			else
				return 0;
		}
		
		// gets value of key in the dictionary as a string (if possible)
		private static string GetStringFromDict(Dictionary<string, string> dictionary, string key)
		{
			string s = string.Empty;
			// A missing key gives null, because TryGetValue sets the out value to its default.
			dictionary.TryGetValue(key, out s);
			return s;
		}
		
		// converts a raw flightplan returned from the server into a JSON array string [[deplat, deplon, 'depid'], [wptlatN, wptlonN, 'wptidN'], [arrlat, arrlon, 'arrid']]
		public static string GetJsonArrayFromRaw(string rawplan)
		{
			
			//load up a dictionary with <tag, value>
			Dictionary<string, string> parsed = rawplan.Split('\n')				
				.Select(x => x.Split('='))
				.Where(x => x.Length > 1)
				.GroupBy(x => x[0])
				.ToDictionary(x => x.Key, x => x.Last()[1]);			
			
			//load up a collection of waypoint arrays in route order
			var waypoints = new List<WaypointArray>();				
			
			// load up the departure
			waypoints.Add(new WaypointArray {Lat = GetStringFromDict(parsed, "deplat"), Lon = GetStringFromDict(parsed, "deplon"), Ident = GetStringFromDict(parsed, "depid") });

			// load up the intermediate waypoints
			for (int i = 1; i < 200; i++)
			{				
				// Waypoints must be numbered from 1 without gaps, and the first missing index ends
				// the route. At most 199 intermediate waypoints are read. Tags are split on '='
				// only, so "a=b=c" yields "b", and a repeated tag keeps its last value.
				if (parsed.ContainsKey("wptlat" + i))
					waypoints.Add(new WaypointArray {Lat = GetStringFromDict(parsed, "wptlat" + i), Lon = GetStringFromDict(parsed, "wptlon" + i), Ident = GetStringFromDict(parsed, "wptid" + i) });
				else
					break;
			}
				
			// load up the arrival
			waypoints.Add(new WaypointArray {Lat = GetStringFromDict(parsed, "arrlat"), Lon = GetStringFromDict(parsed, "arrlon"), Ident = GetStringFromDict(parsed, "arrid") });

			// loop through the waypoints and output a [[lat, lon, 'ident'], [lat, lon, 'ident'], [lat, lon, 'ident']]
			var s = string.Empty;
			foreach (var wpt in waypoints)
			{
				// The departure and arrival are always written. A missing or unparsable coordinate
				// becomes null. For example, deplat=47.5, deplon=-122.3, depid=KBFI gives [47.5,
				// -122.3, 'KBFI'].
				s += string.Format("[{0}, {1}, '{2}'],", ToJsNumber(wpt.Lat), ToJsNumber(wpt.Lon), ToJsStringContent(wpt.Ident));
			}

			// strip extra commas and suround with []
			s = "["+s.Trim(',')+"]";
			
			// Every entry starts with '[', so Trim only removes the final comma, e.g.
			// "[[..],[..]]".
			return s;
		}
		
		// writes a value as a javascript number literal
		private static string ToJsNumber(string s)
		{
			double d;
			// Invariant parsing means "12.5" parses whatever the device locale, while "12,5" fails
			// and gives null. Trailing '\r' from CRLF lines counts as whitespace, so it is
			// allowed. "R" keeps all digits.
			if (double.TryParse(s, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d))
				return d.ToString("R", System.Globalization.CultureInfo.InvariantCulture);
			return "null";
		}
		
		// writes text for use inside a quoted javascript string literal
		private static string ToJsStringContent(string s)
		{
			var sb = new StringBuilder();
			if (s != null)
			{
				foreach (var c in s)
				{
					if ((c < 128 && char.IsLetterOrDigit(c)) || c == ' ' || c == '-' || c == '_' || c == '.')
						sb.Append(c);
					else
						sb.AppendFormat("\\u{0:x4}", (int)c);
				}
			}
			return sb.ToString();
		}

	}

	// lists the flightplans stored on the device
	[Activity(Label = "Available Flightplans", Theme = "@style/EFBDialog")]
	public class Flightplans : ListActivity
	{
		List<Flightplan> flightplans;

		public Flightplans()
		{
			
		}
		
			
		// let's load a list of flightplans from disk
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			
			flightplans = new List<Flightplan>();
			
			// if the folder holds any flightplans
			string filesfolder = FolderLocations.FlightplansFolder();
			
			try
			{
				if (!System.IO.Directory.Exists(filesfolder))
					System.IO.Directory.CreateDirectory(filesfolder);
			
				if (System.IO.Directory.Exists(filesfolder))
				{
					// Every file in every subfolder becomes a plan, in path order, whatever its
					// extension. Key stays 0 until something else sets it.
					var files = System.IO.Directory.GetFiles(filesfolder, "*.*", System.IO.SearchOption.AllDirectories).OrderBy(f => f).ToArray();
					
					// then, add each file to our collection
					foreach (string filepath in files)
					{
						flightplans.Add(new Flightplan ()
						{	
							Type = GetString(Resource.String.flightplans_unknown_type),
							Description = System.IO.Path.GetFileNameWithoutExtension(filepath),
							Filename = filepath
						});
					}
				}
			}
			catch
			{
			}
			
			ListAdapter = new FlightplansAdapter(this, flightplans);
	
			// first query the server to get the flightplan types and plan keys
			var url = ValleTixJson.FetchValue(this, GetString(Resource.String.valbezo_flightplantypes));
			new UpdateFlightplanTypesTask1(this, flightplans, url, ListAdapter).Execute();			
		}
		
		
		// this event is fired when a user taps on a particular item in the flightplans list
		protected override void OnListItemClick(ListView l, View v, int position, long id) 
		{
			base.OnListItemClick (l, v, position, id);

			// Position 0 is the clear item that UpdateFlightplanIconsTask1 inserts. FirstUser
			// tells the caller to remove the loaded plan.
			if (position == 0)
			{
				// return a signal to caller that we should close the flightplan
				SetResult(Result.FirstUser);
				
				this.Finish();
			}
			else
			{

				// get item clicked
				var fp = flightplans[position-1];
				
				// query the server for the raw flightplan text
				var url = ValleTixJson.FetchValue(this, GetString(Resource.String.valbezo_flightplantypes));
				new LoadFlightplanTask1(this, fp, url).Execute();
			}
		}
	}
	
	//***************************************************************************
	// a custom ArrayAdapter for use with the Flightplan object
	//***************************************************************************
	public class FlightplansAdapter : ArrayAdapter<Flightplan>
	{
		Activity context;
		
		// get a reference to the context
		public FlightplansAdapter(Activity context, List<Flightplan> objects) : base(context, Android.Resource.Id.Text1, objects)
		{
			this.context = context;
		}
		
		private Bitmap GetIconImage(string filename)
		{
			return BitmapFactory.DecodeFile(filename);
		}
		
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			var item = context.LayoutInflater.Inflate(Resource.Layout.flightplans_item, null);
			var fp = GetItem(position);			
		
			var fp_image = (ImageView)item.FindViewById(Resource.Id.fp_image);
			var fp_type = (TextView)item.FindViewById(Resource.Id.fp_type);
			var fp_filename = (TextView)item.FindViewById(Resource.Id.fp_filename);
			var fp_raw = (TextView)item.FindViewById(Resource.Id.fp_raw);

			// load up the flightplan image
			if (position == 0)
				fp_image.SetImageResource(Resource.Drawable.blank_32x32);			
			else
				fp_image.SetImageBitmap(GetIconImage(fp.IconFilename));
			
			fp_type.Text = fp.Type;
			fp_filename.Text = fp.Description;
			fp_raw.Text = fp.Filename;		
			
			return item;			    
		}	
		
	}

	// posts a flightplan file to the web-server and draws the returned route on the map
	internal class LoadFlightplanTask1 : AsyncTask
	{
		// parent activity
		private Activity activity;
		
		// the url to post to
		private string url;
		
		// the response from the server
		private string responseFromServer;
		
		// the flightplan to process
		private Flightplan flightplan;
		
		// the progress dialog to display while we are fetching data
		private ProgressDialog progress;

		// constructor		
		public LoadFlightplanTask1(Activity activity, Flightplan flightplan, string url)
		{
			this.activity = activity;
			this.flightplan = flightplan;
			this.url = url;
		}
		
		// setup the progress dialog
		protected override void OnPreExecute ()
		{
			base.OnPreExecute ();
			progress = ProgressDialog.Show(activity, activity.GetString(Resource.String.flightplans_pleasewait),activity.GetString(Resource.String.plwsprogress_loading));
		}
		
		// get some data from the server
		protected override Java.Lang.Object DoInBackground (params Java.Lang.Object[] @params)
		{
			string wsrawmsg;
				
			// read the uxtext file from disk
			using (var sr = new System.IO.StreamReader (flightplan.Filename)) 
			{
				wsrawmsg = sr.ReadToEnd();
			}
			 
			// url encode the flightplan text for the post message
			wsrawmsg = System.Web.HttpUtility.UrlEncode(wsrawmsg);
			
			// load the flightplan post message params
			var wsmsg = string.Format(activity.GetString(Resource.String.valbezo_flightplantext_postdata), flightplan.Key, wsrawmsg);
			var postdata = System.Text.Encoding.UTF8.GetBytes(wsmsg);
			
			// get the raw flightplan
			try
			{
				var webRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
				webRequest.Method = activity.GetString(Resource.String.httppostrequest);
				webRequest.ContentType = activity.GetString(Resource.String.httpcontenttype); 
				// ContentLength must equal the UTF-8 byte count and be set before
				// GetRequestStream.
				webRequest.ContentLength = postdata.Length;
				webRequest.ReadWriteTimeout = activity.Resources.GetInteger (Resource.Integer.httprequestreadwritetimeout);
				
				
				var dataStream = webRequest.GetRequestStream();
				dataStream.Write(postdata, 0, postdata.Length);
				dataStream.Close();
				
				var webResponse = webRequest.GetResponse();				
				var responseStream = webResponse.GetResponseStream();
				var reader = new System.IO.StreamReader(responseStream);
				
				responseFromServer = reader.ReadToEnd();
				
				reader.Close();
				webResponse.Close();				
			}
			catch
			{
				responseFromServer = string.Empty;
			}
			
			return true;
		}
		
		// the result is processed here on the UI thread
		protected override void OnPostExecute (Java.Lang.Object result)
		{
			base.OnPostExecute (result);
			
			// did we get a response from the server
			if (responseFromServer != string.Empty)
			{
				// parse it into a json array string
				var jsonArray = FlightplanUtils.GetJsonArrayFromRaw(responseFromServer);
			
				// load the raw flightplan into the webview javascript code
				var javascript = string.Format(activity.GetString(Resource.String.leafletdrawflightplanjsfunction), jsonArray);
	
				// send it to the webview
				Globals.WebviewForFlightplans.LoadUrl(javascript);
				
				activity.SetResult(Result.Ok);
				
			}
			
			// close progress dialog
			progress.Dismiss();		
				
			// close "Choose File" dialog
			activity.Finish();
		}		
	}

	// this will load the flightplan icons into our cached list
	public class UpdateFlightplanIconsTask1 : AsyncTask
	{
		private Context context;
		private List<Flightplan> flightplans;
		private string url;
		private IListAdapter listAdapter;
		private ProgressDialog progress;
		
		// constructor
		public UpdateFlightplanIconsTask1(Context context, List<Flightplan> flightplans, string url, IListAdapter listAdapter, ProgressDialog progress)
			: base()
		{
			this.context = context;
			this.flightplans = flightplans;
			this.url = url;
			this.listAdapter = listAdapter;
			this.progress = progress;

		}


		protected override void OnPreExecute ()
		{
			base.OnPreExecute ();
		}
		
		// download any missing flightplan type icons and link them to the flightplans
		protected override Java.Lang.Object DoInBackground (params Java.Lang.Object[] @params)
		{
			string wsmsgbase = context.GetString(Resource.String.valbezo_flightplantypesimg_base);
			string filename = new FlightplanTypesFilename().GetFilename(context);
			string filenamebase = context.GetString(Resource.String.filename_flightplantypesimg);
				
			System.Json.JsonValue json;
			using (var sr = new System.IO.StreamReader (filename)) 
			{
               // The cached plan types file must already exist, because StreamReader throws if it
               // does not.
               json = System.Json.JsonValue.Parse(sr.ReadToEnd());
			} 
			
			// for each flightplan type, cache the icon 
			for (int i = 0; i < json.Count; i++) 
			{
				// A numeric PlanKey gives its digits here, e.g. 12 gives "12", which becomes the
				// icon filename suffix.
				string key = json[i]["PlanKey"].ToString();

				// check to see if the file exists on disk
				string filenamepath = System.IO.Path.Combine(Globals.GetLocalStorageFolder(), filenamebase + key);
				
				// Only missing icons are downloaded, so an icon already on disk is never
				// refreshed.
				if (! System.IO.File.Exists(filenamepath))
				{
					// load the flightplan type image post message params
					var wsmsg = wsmsgbase + key;
					var postdata = System.Text.Encoding.UTF8.GetBytes(wsmsg);
				
					// get the icon and save it to disk
					try
					{
						var webRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);

						webRequest.Method = context.GetString(Resource.String.httppostrequest);
						webRequest.ContentType = context.GetString(Resource.String.httpcontenttype); 
						webRequest.ContentLength = postdata.Length;
						webRequest.ReadWriteTimeout = context.Resources.GetInteger (Resource.Integer.httprequestreadwritetimeout);
						
						
						var dataStream = webRequest.GetRequestStream();
						dataStream.Write(postdata, 0, postdata.Length);
						dataStream.Close();
						
						var webResponse = webRequest.GetResponse();
						var responseStream = webResponse.GetResponseStream();					
						var mybitmap = BitmapFactory.DecodeStream(responseStream);
						webResponse.Close();
						
						// no image: cache nothing, so it is asked for again next time
						if (mybitmap == null)
							continue;
						
						// cache the image to disk
						using (var fs = new System.IO.FileStream(filenamepath, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite))
						{
							// PNG is lossless, so the quality argument of 100 has no effect here.
							mybitmap.Compress(Android.Graphics.Bitmap.CompressFormat.Png, 100, fs);	
						}					
					}
					catch
					{						
					}
				}
			}
		

			// link everything up
			foreach (Flightplan fp in flightplans)
			{
				// Every plan gets a path whether or not its icon was saved, so a missing file
				// shows as an empty image.
				fp.IconFilename = System.IO.Path.Combine(Globals.GetLocalStorageFolder(), filenamebase + fp.Key);
			}				
			

			return true;
		}
		
		// the result is processed here on the UI thread
		protected override void OnPostExecute (Java.Lang.Object result)
		{
			// The clear item is inserted at 0 only after the icons are linked, and the adapter and
			// Flightplans treat that position as the clear action.
			base.OnPostExecute (result);		
			
			((FlightplansAdapter)listAdapter).Insert(new Flightplan() { Type="Clear Loaded Flightplan", Description="Remove the flightplan and waypoints from the map display", Filename=string.Empty }, 0); 			
			((FlightplansAdapter)listAdapter).NotifyDataSetChanged();	
			// The caller created this dialog, and it is dismissed only here.
			progress.Dismiss();
		}			
	}
}
