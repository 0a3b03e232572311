/*
 * Keeps two toggle checkboxes, show all and hide all, consistent with six map-data item checkboxes
 * on a preference screen. OnCreate loads the layout, and OnPostCreate then sets the toggles from
 * the stored item values. Each click either forces every item from a toggle or, for any other
 * preference, recomputes the toggles. GetNavaidItems supplies the index order that both helpers
 * depend on.
 */
using Android.App;
using Android.Preferences;
using Android.Widget;
using System;
using Android.Content;
using Android.OS;
using System.Collections.Generic;

namespace EFBHD
{
	[Activity (Label = "Mapping and Navigation Data", Theme="@style/EFBDialog")]
	public class Navaids : PreferenceActivity
	{
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			// Its checkbox keys must match the ones looked up in GetNavaidItems.
			AddPreferencesFromResource(Resource.Xml.MapDataNav);

		}

		protected override void OnPostCreate (Bundle savedInstanceState)
		{
			base.OnPostCreate (savedInstanceState);
			// Runs after the layout exists, so the toggles reflect item values saved on earlier
			// visits.
			EnableShowAll(this.PreferenceScreen);

		}

		public override bool OnPreferenceTreeClick (PreferenceScreen preferenceScreen, Preference preference)
		{
			if (preference.Key == this.GetString(Resource.String.pref_key_mapdata_navaids_showall))
			{
				EnableAllNavaids(preferenceScreen, true);
			}
			else if (preference.Key == this.GetString(Resource.String.pref_key_mapdata_navaids_hideall))
			{
				EnableAllNavaids(preferenceScreen, false);
			}
			else{
				// Any other preference, such as a single item, only recomputes the two toggles.
				EnableShowAll(preferenceScreen);
			}
			return base.OnPreferenceTreeClick (preferenceScreen, preference);
		}

		/// <summary>
		/// The order is the contract: show-all at index 0, hide-all at 1, and the six items from 2
		/// on. A key missing from the layout leaves a null entry.
		/// </summary>
		private List<CheckBoxPreference> GetNavaidItems(PreferenceScreen preferenceScreen)
		{
			List<CheckBoxPreference> preferences = new List<CheckBoxPreference>();
			string key = this.GetString(Resource.String.pref_key_mapdata_navaids_showall);
			preferences.Add((CheckBoxPreference)preferenceScreen.FindPreference(key));

			key = this.GetString(Resource.String.pref_key_mapdata_navaids_hideall);
			preferences.Add((CheckBoxPreference)preferenceScreen.FindPreference(key));

			key = this.GetString(Resource.String.pref_key_mapdata_navaids_airports);
			preferences.Add((CheckBoxPreference)preferenceScreen.FindPreference(key));

			key = this.GetString(Resource.String.pref_key_mapdata_navaids_runwayendpoints);
			preferences.Add((CheckBoxPreference)preferenceScreen.FindPreference(key));

			key = this.GetString(Resource.String.pref_key_mapdata_navaids_runwaynumbers);
			preferences.Add((CheckBoxPreference)preferenceScreen.FindPreference(key));

			key = this.GetString(Resource.String.pref_key_mapdata_navaids_runwayvor);
			preferences.Add((CheckBoxPreference)preferenceScreen.FindPreference(key));

			key = this.GetString(Resource.String.pref_key_mapdata_navaids_runwayyou);
			preferences.Add((CheckBoxPreference)preferenceScreen.FindPreference(key));

			key = this.GetString(Resource.String.pref_key_mapdata_navaids_runwaymid);
			preferences.Add((CheckBoxPreference)preferenceScreen.FindPreference(key));


			return preferences;
		}

		private void EnableShowAll(PreferenceScreen preferenceScreen)
		{
			List<CheckBoxPreference> preferences = GetNavaidItems(preferenceScreen);
			bool allAreChecked = true;
			// Starting at 2 skips the two toggles, so only the items are tested.
			for (int i=2; i<preferences.Count; i++)
			{
				if (!preferences[i].Checked)
				{
					allAreChecked = false;
				}
			}
			if(allAreChecked)
			{
				preferences[0].Checked = true;
				preferences[1].Checked = false;
			}
			else
			{
				bool allAreUnchecked=true;
				for (int i=2; i<preferences.Count; i++)
				{
					if (preferences[i].Checked)
					{
						allAreUnchecked = false;
					}
				}
				if (allAreUnchecked)
				{
					preferences[1].Checked = true;
					preferences[0].Checked = false;
				}
				else
				{
					// In a mixed state, for example three of six items checked, both toggles are
					// cleared.
					preferences[0].Checked = false;
					preferences[1].Checked = false;
				}
			}
		}

		private void EnableAllNavaids(PreferenceScreen preferenceScreen, bool enableNavaids)
		{
			List<CheckBoxPreference> preferences = GetNavaidItems(preferenceScreen);
			// This loop also sets show-all. Hide-all is then given the opposite value, so false
			// leaves every box off except hide-all.
			for (int i=0; i<preferences.Count; i++)
			{
				preferences[i].Checked = enableNavaids;
			}

			preferences[1].Checked = !enableNavaids;
		}

	}
}
