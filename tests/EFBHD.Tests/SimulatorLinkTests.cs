using System;
using System.Linq;
using EFBHD.Services;
using Xunit;

namespace EFBHD.Tests
{
	//the simulator link on the map against the stand-in feed, on ports 9410-9419
	public class SimulatorLinkTests
	{
		const string SimulatorPort = "item 14";
		/// <summary>
		/// drawAircraft takes the latitude, longitude and heading fields as the feed sends them.
		/// </summary>
		const string Aircraft = "js: javascript:drawAircraft(47.449,-122.309,164)";

		//the Map tab linked to the feed on this port as a user sets it in Settings
		static TestDevice MapOnPort(int port)
		{
			var app = new TestDevice().Launch();
			// The port must be set in Settings before the Map tab links to the feed.
			app.Run("tab 4", SimulatorPort + " " + port, "tab 3", "tap btnMapHud");
			return app;
		}

		//runs the command, then waits (up to 20 s) for the app to show the text
		static string WaitFor(TestDevice app, string command, string text)
		{
			string screen = app.Run(command);
			// Polls once a second up to 20 times. The last screen is returned even without the
			// text, so the caller's assert fails instead of this loop.
			for (int i = 0; i < 20 && !screen.Contains(text); i++)
				screen = app.Run("wait 1");
			return screen;
		}

		[Fact]
		public void ConnectShowsAircraftAndHudUntilDisconnect()
		{
			// Each test uses its own port, so a feed another test leaves open cannot answer here.
			using (SimFeed.Start(9410, "47.449", "-122.309", "120", "164", "147", "110", "115", "-500"))
			using (var app = MapOnPort(9410))
			{
				try
				{
					string screen = app.Run("screen");
					Assert.DoesNotContain("imgCompass", screen);
					Assert.Contains("TextView txtHud: \"ALT - HDG - IAS - GS - VS -\"", screen);

					screen = WaitFor(app, "tap btnMapConnect", Aircraft);
					Assert.Contains(Aircraft, screen);
					// The HUD shows field 3 (120) as ALT 394 ft, followed by IAS 110, GS 115 and
					// VS -500.
					Assert.Contains("TextView txtHud: \"ALT 394 ft HDG 164° IAS 110 kt GS 115 kt VS -500 fpm\"", screen);
					Assert.Equal(47.449, MapCenter.Lat);
					Assert.Equal(-122.309, MapCenter.Lon);
					// The magnetic variation is the difference of the two headings: 164 - 147 =
					// 17.
					Assert.Equal(17.0, Globals.LatestMagVar);

					screen = app.Run("tap btnMapDisconnect");
					Assert.Contains("js: javascript:hideAircraft()", screen);
					Assert.Contains("TextView txtHud: \"ALT - HDG - IAS - GS - VS -\"", screen);

					//compass and buttons toggles
					Assert.Contains("ImageView imgCompass: rose", app.Run("tap btnMapCompass"));
					screen = app.Run("tap btnMapToggle");
					Assert.DoesNotContain("btnMapConnect", screen);
					Assert.Contains("btnMapToggle", screen);
					Assert.Contains("btnMapConnect", app.Run("tap btnMapToggle"));
					Assert.DoesNotContain("txtHud", app.Run("tap btnMapHud"));
				}
				finally
				{
					// The client is one instance shared by all tests, so it is disconnected even
					// when an assert fails.
					ValleTixTCPClient.Instance.Disconnect();
				}
			}
		}

		[Fact]
		public void FourFieldAnswerShowsNoSpeedsAndKeepsTheMagneticVariation()
		{
			using (SimFeed.Start(9411, "47.449", "-122.309", "120", "164"))
			using (var app = MapOnPort(9411))
			{
				try
				{
					// Setting 5 before connecting shows whether a four-field answer writes the
					// variation; it must stay 5.
					Globals.LatestMagVar = 5;
					string screen = WaitFor(app, "tap btnMapConnect", Aircraft);
					Assert.Contains("TextView txtHud: \"ALT 394 ft HDG 164° IAS 0 kt GS 0 kt VS 0 fpm\"", screen);
					Assert.Equal(5.0, Globals.LatestMagVar);
				}
				finally
				{
					ValleTixTCPClient.Instance.Disconnect();
				}
			}
		}

		//a reconnect while the old reader sleeps: one reader on the new link, one update a second
		[Fact]
		public void QuickReconnectLeavesOneReader()
		{
			using (SimFeed.Start(9414, "47.449", "-122.309", "120", "164"))
			using (var app = MapOnPort(9414))
			{
				try
				{
					WaitFor(app, "tap btnMapConnect", Aircraft);
					// Disconnecting and connecting again at once gives the old reader no time to
					// end.
					app.Run("tap btnMapDisconnect", "tap btnMapConnect", "wait 1");
					Func<int> updates = () => Globals.WebviewForFlightplans.JavascriptCalls.Count(js => "js: " + js == Aircraft);
					int before = updates();
					app.Run("wait 4");
					// Over 4 s one reader gives about 4 updates, and a second reader would give
					// about 8. The range 3 to 5 allows for timing.
					Assert.InRange(updates() - before, 3, 5);
				}
				finally
				{
					ValleTixTCPClient.Instance.Disconnect();
				}
			}
		}

		//closing the app destroys the Map tab, which ends the link and its reader thread
		[Fact]
		public void BackWithTheLinkConnectedEndsTheLink()
		{
			using (SimFeed.Start(9413, "47.449", "-122.309", "120", "164"))
			using (var app = MapOnPort(9413))
			{
				WaitFor(app, "tap btnMapConnect", Aircraft);
				Assert.True(ValleTixTCPClient.Instance.IsActive);
				Assert.Contains("(app closed)", app.Run("back"));
				Assert.False(ValleTixTCPClient.Instance.IsActive);
			}
		}

		[Fact]
		public void RefusedConnectionToastsAndLeavesTheLinkFreeAndLosingTheFeedDisconnects()
		{
			// No feed listens on 9412 yet, so the first connect is refused.
			using (var app = MapOnPort(9412))
			{
				try
				{
					Assert.Contains("toast: Could not connect to the simulator.", WaitFor(app, "tap btnMapConnect", "toast: "));

					using (IDisposable feed = SimFeed.Start(9412, "47.449", "-122.309", "120", "164", "147", "110", "115", "-500"))
					{
						Assert.Contains(Aircraft, WaitFor(app, "tap btnMapConnect", Aircraft));
						// Dropping the feed while linked must end the link and reset the HUD.
						feed.Dispose();
						Assert.Contains("toast: The simulator disconnected", WaitFor(app, "wait 1", "toast: "));
						Assert.Contains("TextView txtHud: \"ALT - HDG - IAS - GS - VS -\"", app.Run("screen"));
					}
				}
				finally
				{
					ValleTixTCPClient.Instance.Disconnect();
				}
			}
		}
	}
}
