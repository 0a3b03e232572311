using System.IO;
using Xunit;

namespace EFBHD.Tests
{
	//the start, Settings and Help, and the rules the start rests on
	public class StartTests
	{
		//Settings items as the Settings tab numbers them
		const string DefaultTab = "item 0", ConfirmClose = "item 1", KeepScreenOn = "item 2", ChartsFolder = "item 3",
			ClearDocuments = "item 11", RegistrationEmail = "item 18", RegistrationKey = "item 19";

		[Fact]
		public void StartShowsSixTabsOnTheDefaultTab()
		{
			using (var app = new TestDevice().Launch())
			{
				string screen = app.Run("screen");
				// The bracket marks the open tab.
				Assert.Contains("tabs: [0 charts] 1 manuals 2 weather 3 map 4 settings 5 help", screen);
				Assert.Contains("tab: Charts", screen);
				Assert.DoesNotContain("keep-screen-on", screen);

				// The default tab is set to 5 and keep screen on is ticked. Both take effect only
				// at the next launch.
				app.Run("tab 4", DefaultTab + " 5", KeepScreenOn);
				screen = app.Launch().Run("screen");
				Assert.Contains("[5 help]", screen);
				Assert.Contains("window: keep-screen-on", screen);
			}
		}

		[Fact]
		public void SettingsShowEveryKeyAndKeepTypedValues()
		{
			using (var app = new TestDevice().Launch())
			{
				string screen = app.Run("tab 4");
				foreach (string title in new[] { "Default tab", "Confirm close", "Keep screen on", "Charts folder", "Manuals folder",
					"Flightplans folder", "Converted PDFs folder", "Weather links folder", "Conversion quality", "Start conversion automatically",
					"Force convert", "Clear converted documents (Cache size: 0B)", "Clear flightplan cache (Cache size: 0B)", "Simulator IP address",
					"Simulator port", "Nearest land airports", "Nearest seaplane bases", "Nearest heliports", "Registration email",
					"Registration key", "Map services last name", "Map services code" })
					Assert.Contains(title, screen);

				app.Run(ChartsFolder + " MyCharts");
				screen = app.Launch().Run("tab 4");
				Assert.Contains("Charts folder: \"MyCharts\"", screen);
				screen = app.Run("tab 0", "tap buttonLeft");
				// The Charts tab opens the folder under the SD card root.
				Assert.Contains(Path.Combine(app.SdCard, "MyCharts"), screen);
			}
		}

		[Fact]
		public void HelpTabShowsTheHelpPage()
		{
			using (var app = new TestDevice().Launch())
			{
				string screen = app.Run("tab 5");
				Assert.Contains("WebView: url=file:///android_asset/help.html", screen);
				// A rotate keeps the help page loaded.
				Assert.Contains("WebView: url=file:///android_asset/help.html", app.Run("rotate"));
			}
		}

		[Fact]
		public void BackClosesAtOnceOrAfterConfirmingAsSet()
		{
			using (var app = new TestDevice().Launch())
			{
				// By default back closes the app with no dialog.
				Assert.Contains("(app closed)", app.Run("back"));

				app.Launch().Run("tab 4", ConfirmClose, "tab 0");
				Assert.Contains("dialog: ", app.Run("back"));
				app.Run("dialog no");
				Assert.False(app.Device.IsFinished);
				app.Run("back", "dialog yes");
				Assert.True(app.Device.IsFinished);
			}
		}

		[Fact]
		public void ClearDocumentCacheRemovesOnlyConvertedPagesOnce()
		{
			using (var app = new TestDevice().Launch())
			{
				// Only names of 32 hex digits, an underscore and a page number count as converted
				// pages.
				string page = app.SdFile("EFB/ConvertedPDFs/0123456789abcdef0123456789abcdef_0.png");
				string other = app.SdFile("EFB/ConvertedPDFs/my_chart.png");
				string notes = app.SdFile("EFB/ConvertedPDFs/notes.txt");

				app.Run("tab 4", ClearDocuments);
				// The clear is done at the next start, not when ticked.
				app.Launch();
				Assert.Contains("toast: Converted document cache cleared", app.Device.Screen());
				Assert.False(File.Exists(page));
				Assert.True(File.Exists(other) && File.Exists(notes));
				// The setting unticks itself after the clear, so it runs once.
				Assert.Contains("[ ] Clear converted documents", app.Run("tab 4"));
			}
		}

		[Fact]
		public void BackgroundRegistrationNeedsALongEnoughEmailAndKeyAndIsRefused()
		{
			using (var app = new TestDevice().Launch())
			{
				string key = new string('K', 35);
				app.Run("tab 4", RegistrationEmail + " pilot@a.b", RegistrationKey + " " + key);
				// The key is 35 characters, and a 9-character email still gives true.
				Assert.True(app.Device.OnUiThread(() => new RegistrationManager().AttemptBackgroundRegistration()));

				app.Run(RegistrationEmail + " pilot@example.com", RegistrationKey + " " + key.Substring(1));
				// A 34-character key also gives true.
				Assert.True(app.Device.OnUiThread(() => new RegistrationManager().AttemptBackgroundRegistration()));

				app.Run(RegistrationKey + " " + key);
				// Only when both are long enough does the method give false, and the registration
				// then runs in the background.
				Assert.False(app.Device.OnUiThread(() => new RegistrationManager().AttemptBackgroundRegistration()));
				// Waits for the background attempt to end, so the refused answer is checked and
				// not a race.
				app.Device.WaitIdle();
				Assert.False(QuickRegistrationCheck.IsRegistered());
			}
		}
	}
}
