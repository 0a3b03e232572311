/*
 * Hosts six feature screens as tabs: charts, manuals, weather images, map, settings and help.
 * OnCreate builds the tabs, fixes their height on normal-size screens, picks the start tab from
 * shared preferences and clears the caches CacheManager reports as due. OnPostCreate records the
 * launch time. For an unregistered copy it also starts a one-shot timer that hides the tabs and
 * ends the app, and a RegistrationManager that is kept only until it finishes.
 */
using System;
using System.Runtime;
using System.Text;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Preferences;
using Android.Webkit;
using System.Threading;
using Android.Graphics.Drawables;
using System.Timers;

namespace EFBHD
{
    /// <summary>
    /// Listing orientation and keyboard-hidden changes stops Android restarting this activity for
    /// them, so the tabs and timer set up in OnCreate and OnPostCreate survive a rotation.
    /// </summary>
    [Activity(Label = "EFB-HD", Theme="@android:style/Theme.NoTitleBar", ConfigurationChanges= ConfigChanges.Orientation | ConfigChanges.KeyboardHidden)]
	public class Main : TabActivity, TabHost.IOnTabChangeListener
    {
		//application launch date/time
		public DateTime AppLaunchDateTime { get; set; }

		//registration stuff
		System.Timers.Timer trialTimoutTrigger;
		
		/// <summary>
		/// Non-null only while a background registration attempt is still pending; cleared at once
		/// on success or later by RegistrationWebviewFinishedTrigger.
		/// </summary>
		RegistrationManager registrationManager;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			//setup activity
			SetContentView(Resource.Layout.MainLayout);

			//setup tab change listeners and tabhost with activities
			TabHost.SetOnTabChangedListener(this);

			Intent intent;

			// Tabs are added in a fixed order, so indexes 0 to 5 map to charts through help. The
			// pref_default_tab value and the six-step loop in TrialTimeoutTriggerElapsed rely on
			// that order.
			TabHost.TabSpec tabspec = TabHost.NewTabSpec("charts");
			intent = new Intent(this, typeof(Charts));
			intent.AddFlags(ActivityFlags.NewTask);
			tabspec.SetIndicator(string.Empty, Resources.GetDrawable(Resource.Drawable.tab_charts_selector));
			tabspec.SetContent(intent);
			TabHost.AddTab(tabspec);

			intent = new Intent(this, typeof(Manuals));
			intent.AddFlags(ActivityFlags.NewTask);
			tabspec = TabHost.NewTabSpec("manuals");
			tabspec.SetIndicator(string.Empty, Resources.GetDrawable(Resource.Drawable.tab_manuals_selector));
			tabspec.SetContent(intent);
			TabHost.AddTab(tabspec);

			intent = new Intent(this, typeof(WXImages));
			intent.AddFlags(ActivityFlags.NewTask);
			tabspec = TabHost.NewTabSpec("weather");
			tabspec.SetIndicator(string.Empty, Resources.GetDrawable(Resource.Drawable.tab_weather_selector));
			tabspec.SetContent(intent);
			TabHost.AddTab(tabspec);

			intent = new Intent(this, typeof(Map));
			intent.AddFlags(ActivityFlags.NewTask);
			tabspec = TabHost.NewTabSpec("map");
			tabspec.SetIndicator(string.Empty, Resources.GetDrawable(Resource.Drawable.tab_map_selector));
			tabspec.SetContent(intent);
			TabHost.AddTab(tabspec);

			intent = new Intent(this, typeof(Settings));
			intent.AddFlags(ActivityFlags.NewTask);
			tabspec = TabHost.NewTabSpec("settings");
			tabspec.SetIndicator(string.Empty, Resources.GetDrawable(Resource.Drawable.tab_settings_selector));
			tabspec.SetContent(intent);
			TabHost.AddTab(tabspec);

			intent = new Intent(this, typeof(Help));
			intent.AddFlags(ActivityFlags.NewTask);
			tabspec = TabHost.NewTabSpec("help");
			tabspec.SetIndicator(string.Empty, Resources.GetDrawable(Resource.Drawable.tab_help_selector));
			tabspec.SetContent(intent);
			TabHost.AddTab(tabspec);

			//set a fixed tab size on normal sized screens
			if ((Resources.Configuration.ScreenLayout & ScreenLayout.SizeMask) == ScreenLayout.SizeNormal)
			{
				DisplayMetrics localDisplayMetrics = this.Resources.DisplayMetrics;
				// Converts 36 dp to pixels: at density 1.33, 47.88 + 0.5 = 48.38 becomes 48 pixels
				// for each tab.
				int tabHeight = System.Convert.ToInt32(36f * localDisplayMetrics.Density + 0.5);
				for (int i = 0; i < TabHost.TabWidget.ChildCount; i++)
					TabHost.TabWidget.GetChildAt(i).LayoutParameters.Height = tabHeight;
			}

			//get default shared prefs
			PreferenceManager.SetDefaultValues(this, Resource.Xml.prefs_layout, false);
			// SetDefaultValues with false fills in prefs_layout defaults only if that has not
			// already been done. The default tab string is then parsed as an int, with "0" giving
			// the charts tab.
			ISharedPreferences sp = PreferenceManager.GetDefaultSharedPreferences(this.Application);

			//change to the correct tab when launch
			TabHost.CurrentTab = System.Convert.ToInt32(sp.GetString(GetString(Resource.String.pref_default_tab), "0"));

			//clear document and flightplan cache if required
			if (CacheManager.ClearDocumentCacheRequired())
				CacheManager.ClearDocumentCache();

			if (CacheManager.ClearFlightplanCacheRequired())
				CacheManager.ClearFlightplanCache();
		}


		public void OnTabChanged(string tabId)
		{
		}


		protected override void OnPostCreate (Bundle savedInstanceState)
		{
			//ensure we hold the application launch date & time
			AppLaunchDateTime = System.DateTime.Now;

			//registration and trial info
			if (QuickRegistrationCheck.IsRegistered () == false)
			{
				//init the trial timeout timer
				trialTimoutTrigger = new System.Timers.Timer(853620d);
				// System.Timers.Timer raises Elapsed on a thread-pool thread, so the handler must
				// send its UI work through RunOnUiThread.
				trialTimoutTrigger.Elapsed += new System.Timers.ElapsedEventHandler(TrialTimeoutTriggerElapsed);
				trialTimoutTrigger.Enabled = true;

				//start registration verification
				registrationManager = new RegistrationManager();
				//release the registration manager when registration has finished
				registrationManager.RegoFinishedTrigger += new EventHandler (RegistrationWebviewFinishedTrigger);
				//check if already registered
				if (registrationManager.AttemptBackgroundRegistration ())
					registrationManager = null;
			}

			base.OnPostCreate (savedInstanceState);

			SetKeepScreenOn();
		}

		/// <summary>
		/// Disables the timer first so the handler runs only once. On the UI thread it hides all
		/// six tab indicators and shows a non-cancelable dialog on the current tab's activity; its
		/// only button calls Finish. If scheduling that UI work throws, Finish is called directly.
		/// </summary>
		void TrialTimeoutTriggerElapsed(object sender, ElapsedEventArgs e)
		{
			//disable trial trigger timer
			trialTimoutTrigger.Enabled = false;

			//end this application - try disable menus, if fails just close down the application
			try
			{
				RunOnUiThread (delegate {
					//hide menus
					for (int i = 0; i < 6; i++)
						TabHost.TabWidget.GetChildAt(i).Visibility = ViewStates.Invisible;

					//info box
					new AlertDialog.Builder(CurrentActivity)
						.SetTitle(GetString(Resource.String.trial_ended_title))
						.SetMessage(GetString(Resource.String.trial_ended_message))
						.SetIcon(Resource.Drawable.ic_dialog_info)
						.SetCancelable(false)
						.SetPositiveButton(GetString(Resource.String.generic_yes), delegate(object s, DialogClickEventArgs f)
							{
								//exit this application
								Finish();
							})
						.Show();
				});
			}
			catch
			{
				//close anyway
				Finish();
			}
		}

		/// <summary>
		/// With pref_confirm_close set, base back handling runs only from the dialog's Yes
		/// callback, and No just dismisses the dialog. With the preference off or unset, back
		/// behaves normally.
		/// </summary>
		public override void OnBackPressed()
		{
			//get current settings
			ISharedPreferences sp = PreferenceManager.GetDefaultSharedPreferences(this.Application);
			bool confirmClose = sp.GetBoolean(GetString(Resource.String.pref_confirm_close), false);

			if (confirmClose)
			{
				new AlertDialog.Builder(this)
				.SetTitle(GetString(Resource.String.confirm_exit_title))
				.SetMessage(GetString(Resource.String.confirm_exit_message))
				.SetIcon(Resource.Drawable.ic_dialog_alert)
				.SetPositiveButton(GetString(Resource.String.generic_yes), delegate(object e, DialogClickEventArgs f)
					{
						//call base component to close
						base.OnBackPressed();
					})
				.SetNegativeButton(GetString(Resource.String.generic_no), delegate(object e, DialogClickEventArgs f)
					{
						//do nothing
					})
				.Show();
			}
			else
				base.OnBackPressed();
		}

		/// <summary>
		/// Both branches are needed so the window flag matches the current pref_keep_screen_on
		/// value, which defaults to off.
		/// </summary>
		void SetKeepScreenOn ()
		{
			ISharedPreferences sp = PreferenceManager.GetDefaultSharedPreferences(this.Application);
			bool keepscreen = sp.GetBoolean(GetString(Resource.String.pref_keep_screen_on), false);
			if (keepscreen == true)
				Window.AddFlags(WindowManagerFlags.KeepScreenOn);
			else
				Window.ClearFlags(WindowManagerFlags.KeepScreenOn);
		}

		#region registration hooks

		/// <summary>
		/// Drops the finished manager so it can be collected; the trial timer keeps running.
		/// </summary>
		void RegistrationWebviewFinishedTrigger(object source, EventArgs e)
		{
			//get rid of registration manager
			registrationManager = null;
		}

		#endregion
    }
}
