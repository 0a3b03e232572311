using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

namespace EFBHD.Tests
{
	//direct-to the airports nearest the map center, from the replacement nearest-airports service
	public class DirectToTests
	{
		//the map center (where the simulator last put the aircraft) just south of Boeing Field, KBFI 10 °T away
		static TestDevice OnMapNearSeattle(double magVar)
		{
			MapCenter.Lat = 47.50;
			MapCenter.Lon = -122.31;
			Globals.LatestMagVar = magVar;
			var t = new TestDevice().Launch();
			t.Run("tab 3");
			return t;
		}

		[Fact]
		public void NearestAirportsListed_PickDrawsTheDirectToLine()
		{
			using (var t = OnMapNearSeattle(0))
			{
				string list = t.Run("tap btnMapDirectTo");
				Assert.Contains("activity: Nearest Airports", list);
				Assert.Contains("0. directto_image=blank_32x32 | directto_airportstuff=\"Clear Direct-To Line\"", list);
				Assert.Contains("1. directto_image=nearest_airplane | directto_airporticao=\"KBFI\" | directto_airportstuff=\"Boeing Field King County International\" | directto_airportdescription=\"DIST 1.8 NM   HDG 10 °T (10 °M)   LAT 47.530   LON -122.302\"", list);
				Assert.Contains("2. directto_image=nearest_airplane | directto_airporticao=\"KSEA\"", list);
				Assert.DoesNotContain("progress:", list);

				string map = t.Run("tap list 1");
				Assert.Contains("tab: Map", map);
				Assert.Matches(@"js: javascript:drawDirectTo\(47\.5\d*,-122\.30\d*,'Boeing Field King County International'\)", map);
			}
		}

		//the true bearing less the magnetic variation below zero wraps to 360 - n
		[Fact]
		public void MagneticHeadingWrapsBelowZero()
		{
			using (var t = OnMapNearSeattle(17))
			{
				string list = t.Run("tap btnMapDirectTo");
				Assert.Contains("\"KBFI\" | directto_airportstuff=\"Boeing Field King County International\" | directto_airportdescription=\"DIST 1.8 NM   HDG 10 °T (353 °M)", list);
				Assert.Contains("\"KRNT\" | directto_airportstuff=\"Renton Municipal\" | directto_airportdescription=\"DIST 3.8 NM   HDG 96 °T (79 °M)", list);
			}
		}

		//a westerly variation past north wraps above 360 to 1..360: Luton just west of north of this center, 3° W
		[Fact]
		public void MagneticHeadingWrapsAbove360()
		{
			MapCenter.Lat = 51.5;
			MapCenter.Lon = -0.355;
			Globals.LatestMagVar = -3;
			using (var t = new TestDevice().Launch())
			{
				string list = t.Run("tab 3", "tap btnMapDirectTo");
				Assert.Contains("\"EGGW\" | directto_airportstuff=\"London Luton\" | directto_airportdescription=\"DIST 22.5 NM   HDG 359 °T (1 °M)", list);
			}
		}

		//a device whose language writes a decimal comma still asks for the airports at the map center
		[Fact]
		public void CommaDecimalLanguageStillListsTheNearestAirports()
		{
			CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("de-DE");
			try
			{
				using (var t = OnMapNearSeattle(0))
					Assert.Contains("1. directto_image=nearest_airplane | directto_airporticao=\"KBFI\"", t.Run("tap btnMapDirectTo"));
			}
			finally
			{
				CultureInfo.DefaultThreadCurrentCulture = null;
			}
		}

		//Settings 15 land, 16 sea, 17 heli
		[Fact]
		public void LandSeaHeliSettingsDecideWhichKindsAreListed()
		{
			using (var t = OnMapNearSeattle(0))
			{
				string list = t.Run("tab 4", "item 15", "item 16", "tab 3", "tap btnMapDirectTo");
				Assert.Contains("1. directto_image=nearest_sea | directto_airporticao=\"W55\"", list);
				Assert.DoesNotContain("nearest_airplane", list);
				Assert.DoesNotContain("nearest_heli", list);

				list = t.Run("back", "tab 4", "item 16", "item 17", "tab 3", "tap btnMapDirectTo");
				Assert.Matches(@"\d+\. directto_image=nearest_heli", list);
				Assert.DoesNotContain("nearest_sea", list);
				Assert.DoesNotContain("nearest_airplane", list);

				//no kind asked for: only the clear row
				list = t.Run("back", "tab 4", "item 17", "tab 3", "tap btnMapDirectTo");
				Assert.Contains("ListView list: 1 rows", list);
			}
		}

		//with the service answering an error page, or unreachable, only the clear row is listed, and it clears the line
		[Fact]
		public void ServiceErrorPageOrUnreachable_OnlyTheClearRow_WhichClearsTheLine()
		{
			using (var t = OnMapNearSeattle(0))
			{
				using (TestDevice.ServeInstead(path => "<html><body>Service unavailable</body></html>"))
					Assert.Contains("ListView list: 1 rows", t.Run("tap btnMapDirectTo"));

				t.Run("back");
				TestDevice.StopServices();
				string list = t.Run("tap btnMapDirectTo");
				Assert.Contains("ListView list: 1 rows", list);
				Assert.Contains("0. directto_image=blank_32x32 | directto_airportstuff=\"Clear Direct-To Line\"", list);

				string map = t.Run("tap list 0");
				Assert.Contains("js: javascript:clearDirectTo()", map);
				Assert.DoesNotContain("drawDirectTo", map);
			}
		}
	}
}
