using System;
using System.Globalization;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Preferences;
using Android.Views;
using Android.Widget;

namespace EFBHD
{
	[Activity(Label = "Map")]
	public class Map : BaseActivity
	{
		TextView hud;
		ImageView compass;

		//the buttons hidden and shown by the buttons toggle
		readonly int[] toggledButtons = { Resource.Id.btnMapCharts, Resource.Id.btnMapDirectTo, Resource.Id.btnMapFlightplans, Resource.Id.btnMapNavaids,
			Resource.Id.btnMapWeather, Resource.Id.btnMapConnect, Resource.Id.btnMapDisconnect, Resource.Id.btnMapHud, Resource.Id.btnMapCompass };

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			SetContentView(Resource.Layout.Map);

			InitThisView();

			//show the map page in the placeholder
			webviewPlaceholder = FindViewById<FrameLayout>(Resource.Id.webviewMapPlaceholder);
			webviewPlaceholder.AddView(webview);
			webview.SetWebViewClient(new BaseWebViewClient());
			webview.LoadUrl(ValleTixJson.FetchValue(this, GetString(Resource.String.json_mapUrl)));
			Globals.WebviewForFlightplans = webview;

			//buttons which open the map dialogs, their results are applied in OnActivityResult
			StartForResultOnClick(Resource.Id.btnMapCharts, typeof(ChartTypes), Resource.Integer.charts_activity_result);
			StartForResultOnClick(Resource.Id.btnMapDirectTo, typeof(DirectTo), Resource.Integer.directto_activity_result);
			StartForResultOnClick(Resource.Id.btnMapFlightplans, typeof(Flightplans), Resource.Integer.loadflightplan_activity_result);
			StartForResultOnClick(Resource.Id.btnMapNavaids, typeof(Navaids), Resource.Integer.navaids_activity_result);
			StartForResultOnClick(Resource.Id.btnMapWeather, typeof(MapWeather), Resource.Integer.weather_activity_result);

			//simulator connect and disconnect
			FindViewById<ImageView>(Resource.Id.btnMapConnect).Click += delegate
				{
					ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(Application);
					string ipAddress = prefs.GetString(GetString(Resource.String.pref_ipaddress_key), GetString(Resource.String.pref_ipaddress_default));
					int ipPort = Convert.ToInt32(prefs.GetString(GetString(Resource.String.pref_ipport_key), GetString(Resource.String.pref_ipport_default)));

					//connecting can take until the timeout, so keep it off the ui thread
					new Thread(() => ValleTixTCPClient.Instance.Connect(ipAddress, ipPort, this)).Start();
				};
			FindViewById<ImageView>(Resource.Id.btnMapDisconnect).Click += delegate
				{
					ValleTixTCPClient.Instance.Disconnect();
				};

			//hud, compass and buttons toggles
			hud = FindViewById<TextView>(Resource.Id.txtHud);
			compass = FindViewById<ImageView>(Resource.Id.imgCompass);
			Globals.MapHudIsShowing = false;
			Globals.MapCompassIsShowing = false;
			Globals.MapButtonsAreShowing = true;
			ResetHud();

			FindViewById<ImageView>(Resource.Id.btnMapHud).Click += delegate
				{
					Globals.MapHudIsShowing = !Globals.MapHudIsShowing;
					ShowView(hud, Globals.MapHudIsShowing);
				};
			FindViewById<ImageView>(Resource.Id.btnMapCompass).Click += delegate
				{
					Globals.MapCompassIsShowing = !Globals.MapCompassIsShowing;
					ShowView(compass, Globals.MapCompassIsShowing);
				};
			FindViewById<ImageView>(Resource.Id.btnMapToggle).Click += delegate
				{
					Globals.MapButtonsAreShowing = !Globals.MapButtonsAreShowing;
					foreach (int id in toggledButtons)
						ShowView(FindViewById(id), Globals.MapButtonsAreShowing);
				};
		}

		public override void OnConfigurationChanged(Configuration newConfig)
		{
			base.OnConfigurationChanged(newConfig);

			//keep the layout and its buttons, and put the same webview back in its placeholder
			webviewPlaceholder.AddView(webview);
		}

		protected override void OnDestroy()
		{
			//the app is closing: end the simulator link, so its reader thread stops
			ValleTixTCPClient.Instance.Disconnect();
			base.OnDestroy();
		}

		void StartForResultOnClick(int buttonId, Type activityType, int requestCodeId)
		{
			FindViewById<ImageView>(buttonId).Click += delegate
				{
					StartActivityForResult(activityType, Resources.GetInteger(requestCodeId));
				};
		}

		static void ShowView(View view, bool show)
		{
			view.Visibility = show ? ViewStates.Visible : ViewStates.Gone;
		}

		protected override void OnResume()
		{
			base.OnResume();

			//the entitlements decide which chart layers are offered and whether the registered map is loaded
			new GetNavaidChartsEntitlementTask1(Application, webview).Execute();
		}

		protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
		{
			base.OnActivityResult(requestCode, resultCode, data);

			if (requestCode == Resources.GetInteger(Resource.Integer.charts_activity_result))
			{
				//load the chosen chart layer
				if (resultCode == Result.Ok)
					webview.LoadUrl(data.GetStringExtra(GetString(Resource.String.extrasloadcloudlayer)));
			}
			else if (requestCode == Resources.GetInteger(Resource.Integer.directto_activity_result))
			{
				if (resultCode == Result.Ok)
				{
					if (DirectToSelected.IsClearRequest)
						webview.LoadUrl(GetString(Resource.String.clear_directto_line));
					else
						webview.LoadUrl(string.Format(CultureInfo.InvariantCulture, GetString(Resource.String.draw_directto_line), DirectToSelected.Lat, DirectToSelected.Lon, DirectToSelected.htmlString));
				}
			}
			else if (requestCode == Resources.GetInteger(Resource.Integer.loadflightplan_activity_result))
			{
				//the first row of the flightplans asks to clear the loaded flightplan
				if (resultCode == Result.FirstUser)
					webview.LoadUrl(GetString(Resource.String.clear_flightplan));
			}
			else if (requestCode == Resources.GetInteger(Resource.Integer.navaids_activity_result))
			{
				new HideShowNavaids(Application, webview);
			}
			else if (requestCode == Resources.GetInteger(Resource.Integer.weather_activity_result))
			{
				new HideShowWeather(Application, webview);
			}
		}

		//called by the simulator link each time the aircraft state arrives
		public void UpdateMapAndHud(SimVars simVars)
		{
			//the map follows the aircraft, and the magnetic variation is kept for the direct-to headings
			MapCenter.Lat = simVars.Lat;
			MapCenter.Lon = simVars.Lon;
			if (simVars.HdgMag != 0)
				Globals.LatestMagVar = simVars.HdgTrue - simVars.HdgMag;

			webview.LoadUrl(string.Format(CultureInfo.InvariantCulture, GetString(Resource.String.draw_aircraft), simVars.Lat, simVars.Lon, simVars.HdgTrue));
			hud.Text = string.Format(GetString(Resource.String.hud_format), simVars.AltMeters, simVars.HdgTrue, simVars.IAS, simVars.GS, simVars.VS);
		}

		public void ResetHud()
		{
			hud.Text = GetString(Resource.String.hud_empty);
		}

		public void HideAircraft()
		{
			webview.LoadUrl(GetString(Resource.String.hide_aircraft));
		}
	}
}
