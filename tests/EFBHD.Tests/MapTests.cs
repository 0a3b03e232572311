using System.Linq;
using System.Text.RegularExpressions;
using EFBHD.Services;
using Xunit;

namespace EFBHD.Tests
{
	//the Map tab, its entitlements, chart layers, navaids and weather overlays
	public class MapTests
	{
		//the tick marks of a preference screen, one character a preference ("x" or " ")
		static string Ticks(string screen)
		{
			// Multiline makes ^ match at each line start, so each "  3. [x]" row gives one tick
			// character in screen order.
			return string.Concat(Regex.Matches(screen, @"^\s*\d+\. \[(.)\]", RegexOptions.Multiline).Select(m => m.Groups[1].Value));
		}

		//each JS call is shown once on the screen, in the order loaded
		static void AssertCallsInOrder(string screen, params string[] calls)
		{
			// Starting at -1 lets the first call sit at index 0. A missing call gives IndexOf -1,
			// which fails the check.
			int at = -1;
			foreach (string call in calls)
			{
				// The trailing newline makes the match whole, so a line that only begins with the
				// call does not count. Only the first occurrence is found, which is why each call
				// must appear once.
				int next = screen.IndexOf("js: " + call + "\n", System.StringComparison.Ordinal);
				Assert.True(next > at, call + " missing or out of order in\n" + screen);
				at = next;
			}
		}

		[Fact]
		public void UnpaidMapOffersBaseMapAndCubaWacOnly()
		{
			using (var t = new TestDevice().Launch())
			{
				string map = t.Run("tab 3");
				Assert.Contains("WebView: url=http://localhost:8765/map", map);
				// An unpaid start never enables the registered map.
				Assert.DoesNotContain("enableRegisteredMap", map);

				string charts = t.Run("tap btnMapCharts");
				Assert.Contains("ListView list: 2 rows", charts);
				Assert.Contains("0. chtype_image=blank_32x32 | chtype_shortDescription=\"Base Map\" | chtype_fullDescription=\"Street and terrain map without aviation charts\"", charts);
				Assert.Contains("1. chtype_image=cuwac32x32 | chtype_shortDescription=\"Cuba WAC\"", charts);
			}
		}

		//the entitlements are asked with the last name and code from Settings (code without spaces);
		//granted charts and navaids give their rows and the registered map, another code gets the unpaid answer
		[Fact]
		public void EntitlementsGrantedForTheRegisteredNameAndCodeOnly()
		{
			// Grant changes state shared by every test, so it is reset to null in finally and the
			// other tests stay unpaid.
			Entitlements.Grant("Smith", "123456", "navaids=1&ussec=1&userl=1");
			try
			{
				using (var t = new TestDevice().Launch())
				{
					// The code is typed with a space and still matches 123456, because spaces are
					// removed before asking.
					t.Run("tab 4", "item 20 Smith", "item 21 123 456");
					Assert.Contains("js: javascript:enableRegisteredMap()", t.Run("tab 3"));
					string charts = t.Run("tap btnMapCharts");
					Assert.Contains("ListView list: 4 rows", charts);
					Assert.Contains("1. chtype_image=sec32x32", charts);
					Assert.Contains("2. chtype_image=erl32x32", charts);
					Assert.Contains("3. chtype_image=cuwac32x32", charts);

					// Changing the code makes the next entitlement answer the unpaid one, with two
					// rows again.
					t.Run("back", "tab 4", "item 21 654321", "tab 3");
					Assert.Contains("ListView list: 2 rows", t.Run("tap btnMapCharts"));
				}
			}
			finally
			{
				Entitlements.Grant("Smith", "123456", null);
			}
		}

		[Fact]
		public void PickedChartLayerIsLoadedIntoTheMap_BackLoadsNone()
		{
			using (var t = new TestDevice().Launch())
			{
				// Backing out of the chart list must load no layer at all.
				string map = t.Run("tab 3", "tap btnMapCharts", "back");
				Assert.DoesNotContain("loadLayer", map);

				map = t.Run("tap btnMapCharts", "tap list 1");
				Assert.Contains("tab: Map", map);
				Assert.Contains("js: javascript:loadLayer('cuwac')", map);
			}
		}

		//after a rotate the map page stays in its place and its buttons still work
		[Fact]
		public void RotateKeepsTheMapPageAndItsButtons()
		{
			using (var t = new TestDevice().Launch())
			{
				string map = t.Run("tab 3", "rotate", "tap btnMapCharts", "tap list 1");
				Assert.Contains("WebView: url=http://localhost:8765/map", map);
				Assert.Contains("js: javascript:loadLayer('cuwac')", map);
			}
		}

		[Fact]
		public void BackFromNavaidsShowsRunwaysThenEachTickedNavaid()
		{
			using (var t = new TestDevice().Launch())
			{
				string navaids = t.Run("tab 3", "tap btnMapNavaids");
				Assert.Contains("activity: Mapping and Navigation Data", navaids);

				string map = t.Run("item 3", "item 5", "back");
				// Runways and runway end points come before the navaid that was ticked.
				AssertCallsInOrder(map, "javascript:showNavaid('runways')", "javascript:showNavaid('runwayendpoints')", "javascript:showNavaid('vor')");
				Assert.DoesNotContain("showNavaid('airports')", map);
				Assert.DoesNotContain("showNavaid('mid')", map);
			}
		}

		//0 show all, 1 hide all, 2-7 the navaids
		[Fact]
		public void Navaids_ShowAllAndHideAllFollowTheNavaids()
		{
			using (var t = new TestDevice().Launch())
			{
				// Eight characters are shown: show all, hide all, then six navaids. By default
				// only hide all is ticked.
				Assert.Equal(" x      ", Ticks(t.Run("tab 3", "tap btnMapNavaids")));
				// With five of six navaids ticked, neither show all nor hide all is ticked.
				Assert.Equal("  xxxxx ", Ticks(t.Run("item 2", "item 3", "item 4", "item 5", "item 6")));
				// Ticking the sixth navaid ticks show all.
				Assert.Equal("x xxxxxx", Ticks(t.Run("item 7")));
				// Unticking one navaid unticks show all.
				Assert.Equal("   xxxxx", Ticks(t.Run("item 2")));
				// Unticking the last navaid ticks hide all.
				Assert.Equal(" x      ", Ticks(t.Run("item 3", "item 4", "item 5", "item 6", "item 7")));
				Assert.Equal("x xxxxxx", Ticks(t.Run("item 0")));
				Assert.Equal(" x      ", Ticks(t.Run("item 1")));
				// Hide all stays ticked when tapped again.
				Assert.Equal(" x      ", Ticks(t.Run("item 1")));
			}
		}

		[Fact]
		public void BackFromWeatherShowsCloudsThenEachTickedOverlay()
		{
			using (var t = new TestDevice().Launch())
			{
				string weather = t.Run("tab 3", "tap btnMapWeather");
				Assert.Contains("activity: Weather Services", weather);

				string map = t.Run("item 2", "item 5", "back");
				AssertCallsInOrder(map, "javascript:showWeather('clouds')", "javascript:showWeather('radar')", "javascript:showWeather('metars')");
				Assert.DoesNotContain("showWeather('wind')", map);
			}
		}

		//0 hide all, 1 clouds (always shown, not counted), 2 radar, 3 wind, 4 local PWS, 5 METARs, 6 TAFs, 7 G-AIRMET
		[Fact]
		public void MapWeather_OnlyOneOfTheStationLayers_HideAllExactlyWhenNothingElse()
		{
			using (var t = new TestDevice().Launch())
			{
				// By default hide all and clouds are ticked.
				Assert.Equal("xx      ", Ticks(t.Run("tab 3", "tap btnMapWeather")));
				// Tapping item 5 unticked item 4, so only one station layer stays ticked.
				Assert.Equal(" xxx x  ", Ticks(t.Run("item 2", "item 3", "item 4", "item 5")));
				// Ticking G-AIRMET unticks METARs in the same way.
				Assert.Equal(" xxx   x", Ticks(t.Run("item 7")));
				Assert.Equal(" xxx    ", Ticks(t.Run("item 7")));
				// Hide all clears every overlay but clouds.
				Assert.Equal("xx      ", Ticks(t.Run("item 6", "item 0")));
				Assert.Equal("xx      ", Ticks(t.Run("item 0")));
				// Any overlay unticks hide all, and removing it ticks hide all again.
				Assert.Equal(" x x    ", Ticks(t.Run("item 3")));
				Assert.Equal("xx      ", Ticks(t.Run("item 3")));
			}
		}
	}
}
