/*
 * Shows the weather layer preferences and keeps their checkboxes consistent. The layers are a
 * hide-all box, radar, wind, and four keyed overlays (localpws, metars, tafs, gairmet), of which
 * at most one stays checked. After most clicks, EnableShowAll clears the other overlays in that
 * group and sets hide-all exactly when nothing else is checked. Clicking hide-all instead unchecks
 * everything and then checks only hide-all.
 */
using Android.App;
using Android.OS;
using Android.Content;
using Android.Preferences;
using System.Collections.Generic;
using System;


namespace EFBHD
{
	[Activity (Label = "Weather Services", Theme="@style/EFBDialog")]
	public class MapWeather : PreferenceActivity
	{
		/// <summary>
		/// These are indices into the list from GetWeatherItems: hide-all is added first at index
		/// 0, and the other items start at 1.
		/// </summary>
		private int firstWeatherItem=1;
		private int hideWeatherItem=0;

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			AddPreferencesFromResource(Resource.Xml.MapWeather);
		}

		protected override void OnPostCreate (Bundle savedInstanceState)
		{
			base.OnPostCreate (savedInstanceState);
			// Passing a null preference runs only the hide-all sync, so the loaded state starts
			// consistent without touching the exclusive group.
			EnableShowAll(this.PreferenceScreen, null);

		}

		public override bool OnPreferenceTreeClick (PreferenceScreen preferenceScreen, Preference preference)
		{
			// The show-clouds item is not in the managed list, so clicking it skips both sync
			// steps.
			if (preference.Key == this.GetString(Resource.String.pref_key_weather_category_showclouds))
			{
			}
			else if (preference.Key == this.GetString(Resource.String.pref_key_weather_category_hideall))
			{
				EnableAllWeather(preferenceScreen, false);
			}
			else{
				EnableShowAll(preferenceScreen, preference);
			}
			return base.OnPreferenceTreeClick (preferenceScreen, preference);
		}

		private List<CheckBoxPreference> GetWeatherItems(PreferenceScreen preferenceScreen)
		{
			List<CheckBoxPreference> preferences = new List<CheckBoxPreference>();
			string key = this.GetString(Resource.String.pref_key_weather_category_hideall);
			preferences.Add((CheckBoxPreference)preferenceScreen.FindPreference(key));

			key = this.GetString(Resource.String.pref_key_weather_category_showradar);
			preferences.Add((CheckBoxPreference)preferenceScreen.FindPreference(key));

			key = this.GetString(Resource.String.pref_key_weather_category_showwind);
			preferences.Add((CheckBoxPreference) preferenceScreen.FindPreference(key));

			key = this.GetString(Resource.String.pref_key_weather_category_showlocalpws);
			preferences.Add((CheckBoxPreference)preferenceScreen.FindPreference(key));

			key = this.GetString(Resource.String.pref_key_weather_category_showmetars);
			preferences.Add((CheckBoxPreference)preferenceScreen.FindPreference(key));

			key = this.GetString(Resource.String.pref_key_weather_category_showtafs);
			preferences.Add((CheckBoxPreference)preferenceScreen.FindPreference(key));

			key = this.GetString(Resource.String.pref_key_weather_category_showgairmet);
			preferences.Add((CheckBoxPreference)preferenceScreen.FindPreference(key));


			return preferences;
		}

		private void EnableShowAll(PreferenceScreen preferenceScreen, Preference preference)
		{
			List<CheckBoxPreference> preferences = GetWeatherItems(preferenceScreen);

			if(preference != null)
			{
				List<string> onlyOneAllowed = new List<String>();
				onlyOneAllowed.Add(this.GetString(Resource.String.pref_key_weather_category_showlocalpws));
				onlyOneAllowed.Add(this.GetString(Resource.String.pref_key_weather_category_showmetars));
				onlyOneAllowed.Add(this.GetString(Resource.String.pref_key_weather_category_showtafs));
				onlyOneAllowed.Add(this.GetString(Resource.String.pref_key_weather_category_showgairmet));

				// The clicked item's state is read before the loop below clears the whole group,
				// including that item.
				bool currentItemChecked = ((CheckBoxPreference)preferenceScreen.FindPreference(preference.Key)).Checked;

				//if it is adiscrete then
				//uncheck all and check the new one
				if(onlyOneAllowed.Contains(preference.Key))
				{
					foreach(string onlyOne in onlyOneAllowed)
					{
						((CheckBoxPreference)preferenceScreen.FindPreference(onlyOne)).Checked = false;
					}
					
					// For example, if METARs is checked and the user checks TAFs, the group is
					// cleared and only TAFs is rechecked. If the user unchecks TAFs, the whole
					// group stays unchecked.
					if(currentItemChecked)
					{
						((CheckBoxPreference)preferenceScreen.FindPreference(preference.Key)).Checked = true;
					}
				}
			}

			bool allAreUnchecked=true;
			// Index 0 is skipped so that hide-all does not count as a visible layer.
			for (int i=firstWeatherItem; i<preferences.Count; i++)
			{
				if (preferences[i].Checked)
				{
					allAreUnchecked = false;
				}
			}
			if (allAreUnchecked)
			{
				preferences[hideWeatherItem].Checked = true;
			}
			else
			{
				preferences[hideWeatherItem].Checked = false;
			}

		}

		private void EnableAllWeather(PreferenceScreen preferenceScreen, bool enableWeather)
		{
			List<CheckBoxPreference> preferences = GetWeatherItems(preferenceScreen);
			for (int i=0; i<preferences.Count; i++)
			{
				preferences[i].Checked = enableWeather;
			}

			// The loop above also sets hide-all to enableWeather, so this line flips it back: with
			// false, every layer is off and only hide-all is checked.
			preferences[hideWeatherItem].Checked = !enableWeather;
		}

	}
}
