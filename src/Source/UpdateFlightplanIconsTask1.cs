using System;
using System.Collections.Generic;
using System.IO;
using System.Json;
using System.Net;
using System.Text;
using System.Web;

using Android.Content;
using Android.OS;
using Android.Widget;
using Android.App;

namespace EFBHD
{
	public class UpdateFlightplanIconsTask1 : AsyncTask
	{
		Context context;
		List<Flightplan> flightplans;
		string url;
		IListAdapter listAdapter;
		ProgressDialog progress;
		
		public UpdateFlightplanIconsTask1 (Context context, List<Flightplan> flightplans, string url, IListAdapter listAdapter, ProgressDialog progress) : base()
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
		
		protected override Java.Lang.Object DoInBackground (params Java.Lang.Object[] @params)
		{
			string result;
			
			string xml = context.GetString(Resource.String.FLIGHTPLAN_ICONS);
			string filename = new FlightplanIconsFilename().GetFilename(context);

			var data = Encoding.UTF8.GetBytes(xml);
			
			try
			{	
				var request = (HttpWebRequest)WebRequest.Create(url);
				request.Method = context.GetString(Resource.String.WEBREQUEST_METHOD);
				request.ContentType = context.GetString(Resource.String.WEBREQUEST_CONTENT_TYPE);
				request.ContentLength = data.Length;
				request.ReadWriteTimeout = (int)context.Resources.GetInteger(Resource.Integer.WEBREQUEST_READ_TIMEOUT);
				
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
				result = string.Empty;
			}
				
			using (StreamWriter writer = new StreamWriter(filename)) 
			{
				writer.Write(result);
			}

			return true;
		}
		
		protected override void OnPostExecute (Java.Lang.Object result)
		{
			base.OnPostExecute (result);
		
			string flightplanIconsFilename = new FlightplanIconsFilename().GetFilename(context);
			
			JsonValue json;
			
			using(System.IO.StreamReader sr = new StreamReader(flightplanIconsFilename))
			{
				json = JsonValue.Parse(sr.ReadToEnd());
			}

			int ICONLESS_PLAN_KEY = context.Resources.GetInteger(Resource.Integer.FLIGHTPLAN_TYPE_UNKNOWN_KEY);
			
			foreach(var flightplan in flightplans)
			{
				if(flightplan.Key != ICONLESS_PLAN_KEY)
				{
					try
					{
						string base64 = (string)json[flightplan.Key.ToString()];
			
						if((base64 != null) && (base64 != string.Empty))
						{
							var imageBytes = Convert.FromBase64String(base64);
							Android.Graphics.Bitmap bitmap = Android.Graphics.BitmapFactory.DecodeByteArray(imageBytes, 0, imageBytes.Length);
							
							flightplan.ImageBitmap = Flightplan.ResizeToActionBarIcon(bitmap);
						}
					}
					catch
					{}
				}
			}
			
			((FlightplansAdapter)listAdapter).NotifyDataSetChanged();	
			
			progress.Dismiss();
		}
	}
}
