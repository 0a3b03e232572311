using System.IO;
using System.Linq;
using Xunit;

namespace EFBHD.Tests
{
	//flightplans on the map and the rules they rest on
	public class FlightplansTests
	{
		/// <summary>
		/// The three waypoint lines become the triples drawn on the map, in file order. Latitude
		/// and longitude lose their trailing zeros, so 37.618800 is drawn as 37.6188 and
		/// -122.375000 as -122.375.
		/// </summary>
		const string Fms = "I\n3 version\n1\n2\n1 KSFO 0.000000 37.618800 -122.375000\n11 ALCAT 0.000000 37.830000 -122.420000\n1 KOAK 0.000000 37.721300 -122.220800\n";
		const string Fs2004 = "[flightplan]\ntitle=KJFK to KBOS\nwaypoint.0=, KJFK, , KJFK, A, N40* 38.39', W73* 46.73', +000013.00,\n"
			+ "waypoint.1=, KBOS, , KBOS, A, N42* 21.78', W71* 0.38', +000020.00,\n";
		/// <summary>
		/// No format recognizes this text, so it is listed as "Unknown format" and never written to
		/// the plan cache.
		/// </summary>
		const string Notes = "just some notes\nnot a plan\n";

		static string OpenFlightplans(TestDevice app)
		{
			app.Run("tab 3", "tap btnMapFlightplans");
			app.Device.WaitIdle(30);
			return app.Run("screen");
		}

		[Fact]
		public void PickedPlanIsDrawnOnTheMapAndRowZeroClearsIt()
		{
			using (var app = new TestDevice())
			{
				app.SdFile("EFB/Flightplans/KSFO-KOAK.fms", Fms);
				// A file in a subfolder is still listed, with its extension dropped from the shown
				// name.
				app.SdFile("EFB/Flightplans/sub/notes.txt", Notes);
				string screen = OpenFlightplans(app.Launch());
				// Row 0 is always the clear row, so the files start at row 1.
				Assert.Contains("0. fp_image=blank_32x32 | fp_type=\"Clear Loaded Flightplan\"", screen);
				Assert.Contains("1. fp_image=bitmap 16x16 | fp_type=\"X-Plane FMS\" | fp_filename=\"KSFO-KOAK\"", screen);
				Assert.Contains("2. fp_image=bitmap 16x16 | fp_type=\"Unknown format\" | fp_filename=\"notes\"", screen);

				app.Run("tap list 1");
				app.Device.WaitIdle(30);
				screen = app.Run("screen");
				Assert.Contains("tab: Map", screen);
				Assert.Contains("js: javascript:drawFlightplan([[37.6188, -122.375, 'KSFO'],[37.83, -122.42, 'ALCAT'],[37.7213, -122.2208, 'KOAK']])", screen);

				OpenFlightplans(app);
				screen = app.Run("tap list 0");
				Assert.Contains("tab: Map", screen);
				// Only the text before the map buttons is checked, so clearFlightplan must be the
				// last call shown there, after the drawFlightplan shown earlier.
				Assert.EndsWith("js: javascript:clearFlightplan()", screen.Substring(0, screen.IndexOf("ImageView btnMapCharts")).TrimEnd());
			}
		}

		//a plan whose extension the service doesn't list is classified and cached again on each open
		[Fact]
		public void UnlistedExtensionOpenedThreeTimesStillLists()
		{
			using (var app = new TestDevice())
			{
				// The type comes from the content, not from the .txt extension.
				app.SdFile("EFB/Flightplans/route.txt", Fms);
				OpenFlightplans(app.Launch());
				app.Run("back");
				OpenFlightplans(app);
				app.Run("back");
				Assert.Contains("fp_type=\"X-Plane FMS\" | fp_filename=\"route\"", OpenFlightplans(app));
			}
		}

		[Fact]
		public void RawPlanBecomesJsonArrayWithNumbersAndEscapedIdents()
		{
			// Coordinates are read as numbers and written back out in short form, so 47.50 is
			// written as 47.5. Idents are wrapped in single quotes.
			Assert.Equal("[[47.5, -122.25, 'KSEA'],[46.971611, -122.902556, 'OLM'],[45.5887, -122.5975, 'KPDX']]",
				FlightplanUtils.GetJsonArrayFromRaw("deplat=47.50\ndeplon=-122.25\ndepid=KSEA\nwptlat1=46.971611\nwptlon1=-122.902556\nwptid1=OLM\n"
					+ "arrlat=45.5887\narrlon=-122.5975\narrid=KPDX"));

			//no waypoints: departure and arrival only; an ident that would end the quoted string or the call is escaped
			Assert.Equal("[[51.47, -0.4543, 'O\\u0027Hare \\u0029\\u003b x'],[1E-05, null, 'EG KK']]",
				FlightplanUtils.GetJsonArrayFromRaw("deplat=51.47\ndeplon=-0.4543\ndepid=O'Hare ); x\narrlat=0.00001\narrlon=abc\narrid=EG KK"));

			//a trailing newline, a line without '=' and a repeated tag (the last one stands)
			Assert.Equal("[[1, 2, 'A'],[3, 4, 'C']]",
				FlightplanUtils.GetJsonArrayFromRaw("deplat=1\ndeplon=2\ndepid=A\nroute\narrlat=3\narrlon=4\narrid=B\narrid=C\n"));
		}

		//the plan types service down: the types kept from the last answer still name the plans
		[Fact]
		public void TypesServiceDownKeepsTheCachedTypes()
		{
			using (var app = new TestDevice())
			{
				app.SdFile("EFB/Flightplans/KSFO-KOAK.fms", Fms);
				OpenFlightplans(app.Launch());
				app.Run("back");
				// The services are stopped only after the first open has kept the types.
				TestDevice.StopServices();
				Assert.Contains("1. fp_image=bitmap 16x16 | fp_type=\"X-Plane FMS\" | fp_filename=\"KSFO-KOAK\"", OpenFlightplans(app));
			}
		}

		[Fact]
		public void SharedExtensionIsClassifiedOnceThenReadFromThePlanCacheUntilCleared()
		{
			using (var app = new TestDevice())
			{
				string plan = app.SdFile("EFB/Flightplans/KJFK-KBOS.pln", Fs2004);
				string notes = app.SdFile("EFB/Flightplans/notes.pln", Notes);
				string screen = OpenFlightplans(app.Launch());
				Assert.Contains("fp_type=\"FS2004 PLN\" | fp_filename=\"KJFK-KBOS\"", screen);
				Assert.Contains("fp_type=\"Unknown format\" | fp_filename=\"notes\"", screen);

				//only a known plan is cached; a cached key is taken without asking the classifier again
				string cache = Path.Combine(app.Home, "flightplancache");
				// A cache line is the plan path, a tab and the type number; here 3 is shown as
				// FS2004 PLN.
				Assert.Equal(plan + "\t3\n", File.ReadAllText(cache));
				// The edited numbers win over the content, so 4 shows as FSX PLN and 2 as Garmin
				// FPL.
				File.WriteAllText(cache, plan + "\t4\n" + notes + "\t2\n");
				screen = OpenFlightplans(app.Launch());
				Assert.Contains("fp_type=\"FSX PLN\" | fp_filename=\"KJFK-KBOS\"", screen);
				Assert.Contains("fp_type=\"Garmin FPL\" | fp_filename=\"notes\"", screen);

				//the clear-flightplan-cache setting removes the cached types, icons and plan cache at the next start
				app.Run("back", "tab 4", "item 12");
				Assert.Contains("toast: Flightplan cache cleared", app.Launch().Device.Screen());
				// Only shared_prefs is left in HOME once the cached types, icons and plan cache
				// are gone.
				Assert.Equal(new[] { "shared_prefs" }, Directory.GetFileSystemEntries(app.Home).Select(Path.GetFileName).ToArray());
				screen = OpenFlightplans(app);
				// After the clear, the plan is classified again from its content.
				Assert.Contains("fp_type=\"FS2004 PLN\" | fp_filename=\"KJFK-KBOS\"", screen);
			}
		}
	}
}
