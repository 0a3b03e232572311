using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Preferences;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace EFBHD
{
	// a single airport near the map center, as returned by the server
	public class NearestAirport
	{
		// whether this item is to clear the direct-to line
		public bool IsClearRequest{get; set;}
		
		public bool IsLand{get; set;}
		
		public bool IsSea{get; set;}
		
		public bool IsHeli{get; set;}
		
		public int Id{get; set;}

		public double Lat {get; set;}
		
		public double Lon {get; set;}
		
		public int Type{get; set;}
				
		public int Elevation{get; set;}
		
		public bool HasControlTower{get; set;}
		
		public string Icao{get; set;}
		
		public string Name{get; set;}
		
		public double DistanceNM{get; set;}
		
		public double BearingDEG{get; set;}
		
		public string Description{get; set;}
	}
	
	
	// lists the airports nearest the map center so one can be picked as the direct-to destination
	[Activity(Label = "Nearest Airports", Theme = "@style/EFBDialog")]
	public class DirectTo : ListActivity
	{
		List<NearestAirport> nearestAirports;

		
		public DirectTo()
		{
			
		}


		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			

			// search for nearest airports
			var showLand = 0;
			var showSea = 0;
			var showHeli = 0;
			var prefs = PreferenceManager.GetDefaultSharedPreferences(Application);
			
			
			// Land airports are on by default, while sea and heli airports are off until their
			// setting has been saved.
			if (prefs.GetBoolean(GetString(Resource.String.showlandairports), true)) 
				showLand = 1;
			
			if (prefs.GetBoolean(GetString(Resource.String.showseaairports), false)) 
				showSea = 1;
			
			if (prefs.GetBoolean(GetString(Resource.String.showheliairports), false)) 
				showHeli = 1;

			
			var url = ValleTixJson.FetchValue(this, GetString(Resource.String.valbezo_directto_nearestairports));			
			// The url resource is a format string: {0} and {1} take the map center, and {2} to {4}
			// take the land, sea and heli flags as 1 or 0. Invariant culture keeps a '.' decimal
			// point in the coordinates even when the device locale uses a comma.
			var urlwparms = String.Format(System.Globalization.CultureInfo.InvariantCulture, url, MapCenter.Lat, MapCenter.Lon, showLand, showSea, showHeli);

			// updated list of nearest airports
			nearestAirports = new List<NearestAirport>();
			
			// add the 'clear direct-to' line
			nearestAirports.Add(new NearestAirport() { IsClearRequest=true});			
			
			// The clear line is already at index 0, so the task appends airports after it. Even an
			// empty or failed fetch still lists that one line.
			new LoadNearestAirportsTask1(this, nearestAirports, urlwparms).Execute();
		}
			 	
		protected override void OnListItemClick(ListView l, View v, int position, long id)
		{
			base.OnListItemClick(l, v, position, id);
			
			// The adapter is built on this same list, so a list position indexes it directly, and
			// position 0 is the clear line.
			var p = nearestAirports[position];
			
			if (p.IsClearRequest) 
			{
				DirectToSelected.IsClearRequest = true;
			}
			else
			{
				DirectToSelected.IsClearRequest = false;
				DirectToSelected.Lat = p.Lat;
				DirectToSelected.Lon = p.Lon;
				// The name is wrapped in single quotes, e.g. Boeing Field becomes 'Boeing Field'.
				DirectToSelected.htmlString = String.Format("'{0}'", p.Name);
			}
			
			// Ok is returned for both a clear and a destination, so the caller must check
			// DirectToSelected.IsClearRequest.
			SetResult(Result.Ok);
			this.Finish();
		}		

						
		
	}
	
	//***************************************************************************
	// a custom ArrayAdapter for use with the NearestAirport object
	//***************************************************************************
	public class NearestAirportsAdapter : ArrayAdapter<NearestAirport>
	{
		Activity context;
		
		// get a reference to the context
		public NearestAirportsAdapter(Activity context, List<NearestAirport> objects) : base(context, Android.Resource.Id.Text1, objects)
		{
			this.context = context;
		}
		
		private Bitmap GetIconImage(string filename)
		{
			return BitmapFactory.DecodeFile(filename);
		}
		
		// this allows us to continue compass arithmetic with numbers <= 0 (i.e. -15 = 360-15 = 345)
		private int GetCompassSafeBearing(int hdg)
		{
			// Only one 360 is added or removed, so input must lie in (-360, 720]. 0 becomes 360,
			// -15 becomes 345 and 375 becomes 15.
			if (hdg <= 0)
				hdg = 360 + hdg;			
			else if (hdg > 360)
				hdg = hdg - 360;
							
			return hdg;
		}
		
		
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			var item = context.LayoutInflater.Inflate(Resource.Layout.directto_item, null);
			var airport = GetItem(position);
			
			
			// determine which image to show
			var iconresource = -1;
			// The flags come from one airport_type string, so at most one is set. Land and
			// unrecognised types get the airplane icon.
			if (airport.IsClearRequest)
			{
				iconresource = Resource.Drawable.blank_32x32;
			}
			else if (airport.IsHeli)
			{
				iconresource = Resource.Drawable.nearest_heli;
			}
			else if (airport.IsSea)
			{
				iconresource = Resource.Drawable.nearest_sea;
			}
			else 
			{
				iconresource = Resource.Drawable.nearest_airplane;
			}			

			// Both values are truncated to int before subtracting. With bearing 10.7 and variation
			// 15.2 this gives 10 - 15 = -5, shown as 355 °M.
			var heading = GetCompassSafeBearing((int)airport.BearingDEG - (int)Globals.LatestMagVar);
						
			// load the stuff into our UI
			var airportimage = (ImageView)item.FindViewById(Resource.Id.directto_image);
			var airporticao = (TextView)item.FindViewById(Resource.Id.directto_airporticao);
			var airportstuff = (TextView)item.FindViewById(Resource.Id.directto_airportstuff);
			var airportdescription = (TextView)item.FindViewById(Resource.Id.directto_airportdescription);
			
			// set image
			airportimage.SetImageResource(iconresource);
			if (!airport.IsClearRequest)
			{
				airporticao.Text = airport.Icao;
				airportstuff.Text = airport.Name;
				// For example, 12.34 NM shows as "12.3", and lat 47.5 shows as "47.500".
				airportdescription.Text = String.Format("DIST {0:0.#} NM   HDG {1:0} °T ({2:0} °M)   LAT {3:##.000}   LON {4:###.000}", airport.DistanceNM, airport.BearingDEG, heading, airport.Lat, airport.Lon);
			}
			else 
			{
				airporticao.Text = string.Empty;
				airportstuff.Text = "Clear Direct-To Line";
				airportdescription.Text = "Select this item to clear any Direct-To line from the map";
			}
			
			return item;			    
		}		
	}
	
	// reads a web-server file to get the set of nearest airports
	internal class LoadNearestAirportsTask1 : AsyncTask
	{
		// parent activity
		private Activity activity;
		
		// the url to post to
		private string url;
		
		// the response from the server
		private string responseFromServer;
		
		// the progress dialog to display while we are fetching data
		private ProgressDialog progress;
		
		// where all the data goes
		List<NearestAirport> nearestAirports;

		// constructor		
		public LoadNearestAirportsTask1(Activity activity, List<NearestAirport> nearestAirports, string url)
		{
			this.activity = activity;
			this.nearestAirports = nearestAirports;
			this.url = url;
		}
		
		// setup the progress dialog
		protected override void OnPreExecute ()
		{
			base.OnPreExecute ();
			
			// The dialog is not cancelable and stays up until OnPostExecute dismisses it.
			progress = ProgressDialog.Show(activity, activity.GetString(Resource.String.plwsprogress_pleasewait),activity.GetString(Resource.String.plwsprogress_loading));		
			
		}
		
		// get the nearest airports from the server
		protected override Java.Lang.Object DoInBackground (params Java.Lang.Object[] @params)
		{			
			// get the nearest airports
			try
			{			
				var webRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
				webRequest.Method = activity.GetString(Resource.String.httpgetrequest);
				// HttpWebRequest reads this value in milliseconds.
				webRequest.ReadWriteTimeout = activity.Resources.GetInteger (Resource.Integer.httprequestreadwritetimeout);
				
				var webResponse = webRequest.GetResponse();
				var dataStream = webResponse.GetResponseStream();
				var reader = new System.IO.StreamReader(dataStream);
				
				responseFromServer = reader.ReadToEnd();
				
				reader.Close();
				webResponse.Close();				
			}
			catch
			{
				// Any network, timeout or read failure becomes an empty response, which adds no
				// airports.
				responseFromServer = string.Empty;
			}
			
			return true;
		}		

		// process the results
		protected override void OnPostExecute (Java.Lang.Object result)
		{
			base.OnPostExecute (result);
			
			// did we get a response from the server
			if (responseFromServer != string.Empty)
			{
				// yes, process json array
				responseFromServer = responseFromServer.Replace("{\"NearestAirports\":", string.Empty);
				// This strips the {"NearestAirports":[...]} wrapper down to the bare array that
				// the loop below walks.
				responseFromServer = responseFromServer.Replace("}]}", "}]");

				System.Json.JsonValue json;
				try
				{
					json = System.Json.JsonValue.Parse(responseFromServer);
				}
				catch
				{
					// not a list of airports (e.g. an error page): list none
					json = System.Json.JsonValue.Parse("[]");
				}
				
				// Each element must be a JSON object. Lat, lon, distance and bearing pass through
				// float, so they keep only single precision.
				foreach (System.Json.JsonObject item in json)
				{
					// store the object
					nearestAirports.Add(new NearestAirport() 											
				        {
							IsClearRequest = false,
							IsLand = (string)item["airport_type"] == "Land Airport",
							IsHeli = (string)item["airport_type"] == "Heliport",
							IsSea = (string)item["airport_type"] == "Seaplane Base",
							Id = (int)item["id"],
							Lat = (float)item["lat"],
							Lon = (float)item["lon"],
							Type = (int)item["type"],
							Elevation = (int)item["elevation"],
							HasControlTower = (string)item["control_tower"] != "0",
							Icao = (string)item["icao"],
							Name = (string)item["airport_name"],
							DistanceNM = (float)item["distanceNM"],
							BearingDEG = (float)item["bearingDEG"] 
						});
				}
			}

			// update the page				
			((DirectTo)activity).ListAdapter = new NearestAirportsAdapter(activity, nearestAirports);				
			
			// close progress dialog
			progress.Dismiss();
		}
	}	
	

}
