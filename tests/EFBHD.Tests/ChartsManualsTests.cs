using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace EFBHD.Tests
{
	//the Charts / Manuals picker, PDF conversion by the replacement service, the navigator, force re-convert
	public class ChartsManualsTests
	{
		//a PDF of n small blank pages (no xref table: pdftoppm rebuilds it)
		static string Pdf(int n)
		{
			string pdf = "%PDF-1.4\n1 0 obj<</Type/Catalog/Pages 2 0 R>>endobj\n2 0 obj<</Type/Pages/Kids["
				+ string.Join(" ", Enumerable.Range(3, n).Select(i => i + " 0 R")) + "]/Count " + n + ">>endobj\n";
			for (int i = 0; i < n; i++)
				pdf += (3 + i) + " 0 obj<</Type/Page/Parent 2 0 R/MediaBox[0 0 72 72]>>endobj\n";
			return pdf + "trailer<</Root 1 0 R>>\n%%EOF";
		}

		static string Md5(string path)
		{
			return PdfHelper.GetMD5HashFromFile(path);
		}

		static string Converted(TestDevice t)
		{
			return Path.Combine(t.SdCard, "EFB", "ConvertedPDFs");
		}

		//ticks the checkbox preference whose title is given, on the Settings tab
		static string Tick(TestDevice t, string title)
		{
			string screen = t.Run("tab 4");
			return t.Run("item " + Regex.Match(screen, @"(\d+)\. \[.\] " + title).Groups[1].Value);
		}

		[Fact]
		public void Charts_ConvertsPdf_ShowsPages_NavigatesAndClears()
		{
			using (var t = new TestDevice())
			{
				string pdf = t.SdFile("EFB/Charts/plate.pdf", Pdf(3));
				t.Launch();
				Assert.Contains("* PDF file", t.Run("tap buttonLeft"));
				Assert.Contains("Convert Now", t.Run("tap list 1"));
				string screen = t.Run("tap buttonConvertNow");
				for (int i = 0; i < 3; i++)
					Assert.True(File.Exists(Path.Combine(Converted(t), Md5(pdf) + "_" + i + ".png")));
				Assert.Contains("html (", screen);
				Assert.Contains("3 img", screen);
				Assert.Contains("buttonNavigate", screen);

				//odd page count: two rows, the second with only page 3
				screen = t.Run("tap buttonNavigate");
				Assert.Contains("2 rows", screen);
				Assert.Contains("pdf_navigator_lefttext=\"Page 3\"", screen);
				Assert.DoesNotContain("Page 4", screen);
				screen = t.Run("tap pdf_navigator_rightimage 0");
				Assert.Contains("pdftemp.html#anchorpage1", screen);
				Assert.Contains("buttonHome", t.Run("tap buttonHome"));

				screen = t.Run("tap buttonRight");
				Assert.DoesNotContain("buttonHome", screen);
				Assert.DoesNotContain("buttonNavigate", screen);
				Assert.DoesNotContain("* PDF file", t.Run("tap buttonLeft"));
			}
		}

		[Fact]
		public void Picker_MarksUnconverted_HidesConvertedFolder_OpensTextFile_RemembersFolder()
		{
			using (var t = new TestDevice())
			{
				string done = t.SdFile("EFB/Charts/done.pdf", Pdf(1) + " ");
				t.SdFile("EFB/Charts/fresh.pdf", Pdf(1));
				t.SdFile("EFB/Charts/sub/notes.txt", "hello");
				t.SdFile("EFB/ConvertedPDFs/" + Md5(done) + "_0.png", "png");
				t.Launch();
				string screen = t.Run("tap buttonLeft");
				Assert.Contains("title=\"done\" | detail=\"PDF file", screen);
				Assert.Contains("title=\"fresh\" | detail=\"* PDF file", screen);
				screen = t.Run("tap list 0");
				Assert.Contains("title=\"Charts\"", screen);
				Assert.DoesNotContain("ConvertedPDFs", screen);

				t.Run("tap list 1", "tap list 1");
				screen = t.Run("tap list 1");
				Assert.Contains("notes.txt", screen);
				Assert.DoesNotContain("buttonHome", screen);
				Assert.Contains("title=\"notes\"", t.Run("tap buttonLeft"));
				Assert.Contains("title=\"sub\"", t.Run("tap list 0"));
			}
		}

		[Fact]
		public void Manuals_RemembersItsOwnFolder_AndOpensConvertedPdfAtOnce()
		{
			using (var t = new TestDevice())
			{
				string pdf = t.SdFile("EFB/Manuals/ops/fcom.pdf", Pdf(2));
				t.SdFile("EFB/Charts/chart.txt", "c");
				t.SdFile("EFB/ConvertedPDFs/" + Md5(pdf) + "_0.png", "png");
				t.Launch();
				t.Run("tab 1", "tap buttonLeft", "tap list 1", "back");
				Assert.Contains("title=\"chart\"", t.Run("tab 0", "tap buttonLeft"));
				t.Run("back", "tab 1");
				Assert.Contains("title=\"fcom\"", t.Run("tap buttonLeft"));
				string screen = t.Run("tap list 1");
				Assert.Contains("tab: Manuals", screen);
				Assert.Contains("1 img", screen);
				Assert.Contains("buttonNavigate", screen);
			}
		}

		[Fact]
		public void ForceConvert_RemovesPagesConvertsAgainAndUnticksSetting()
		{
			using (var t = new TestDevice())
			{
				string pdf = t.SdFile("EFB/Charts/a.pdf", Pdf(2));
				string stale = t.SdFile("EFB/ConvertedPDFs/" + Md5(pdf) + "_5.png", "old");
				t.SdFile("EFB/ConvertedPDFs/" + Md5(pdf) + "_0.png", "old");
				t.Launch();
				Assert.Contains("[x] Force convert", Tick(t, "Force convert"));
				Assert.Contains("Convert Now", t.Run("tab 0", "tap buttonLeft", "tap list 1"));
				Assert.False(File.Exists(stale));
				Assert.Contains("2 img", t.Run("tap buttonConvertNow"));
				Assert.Contains("[ ] Force convert", t.Run("tab 4"));
			}
		}

		[Fact]
		public void AutoStart_ConvertsOnOpen()
		{
			using (var t = new TestDevice())
			{
				t.SdFile("EFB/Charts/a.pdf", Pdf(2));
				t.Launch();
				Tick(t, "Start conversion automatically");
				Assert.Contains("2 img", t.Run("tab 0", "tap buttonLeft", "tap list 1"));
			}
		}

		[Fact]
		public void FailedAndCancelledConversions_ShowDialogOrToast_AndNoPages()
		{
			using (var t = new TestDevice())
			{
				t.SdFile("EFB/Charts/bad.pdf", "not a pdf");
				t.SdFile("EFB/Charts/good.pdf", Pdf(1));
				t.Launch();
				string screen = t.Run("tap buttonLeft", "tap list 1", "tap buttonConvertNow");
				Assert.Contains("dialog: PDF conversion failed", screen);
				screen = t.Run("dialog yes");
				Assert.Contains("tab: Charts", screen);
				Assert.DoesNotContain("buttonNavigate", screen);

				//back while the upload is under way
				t.Run("tap buttonLeft", "tap list 2");
				t.Device.OnUiThread(() =>
				{
					var converter = (PDFConverter)t.Device.TopActivity;
					converter.ConvertNowButton.PerformClick();
					converter.OnBackPressed();
				});
				t.Device.WaitIdle();
				screen = t.Device.Screen();
				Assert.Contains("toast: PDF conversion cancelled", screen);
				Assert.DoesNotContain("buttonNavigate", screen);
				Assert.Empty(Directory.GetFiles(Converted(t)));
			}
		}

		//a reply that is not guid_pagecount, and a page that can't be downloaded: the error, and no pages kept
		[Fact]
		public void ConversionServiceFaults_ShowTheErrorAndKeepNoPages()
		{
			using (var t = new TestDevice())
			{
				t.SdFile("EFB/Charts/plate.pdf", Pdf(2));
				t.Launch();
				foreach (string reply in new[] { "conversion queue is full", "3f2a_2" })
					using (TestDevice.ServeInstead(path => path.StartsWith("/pdf/upload") ? reply : path.EndsWith("&n=0") ? "page" : null))
					{
						string screen = t.Run("tap buttonLeft", "tap list 1", "tap buttonConvertNow");
						Assert.Contains("dialog: PDF conversion failed | The PDF could not be converted - ", screen);
						screen = t.Run("dialog yes");
						Assert.Contains("tab: Charts", screen);
						Assert.DoesNotContain("buttonNavigate", screen);
						Assert.Empty(Directory.GetFiles(Converted(t)));
					}
			}
		}

		[Fact]
		public void NoSdCard_ToastAndNoPicker()
		{
			using (var t = new TestDevice(false))
			{
				t.Launch();
				string screen = t.Run("tap buttonLeft");
				Assert.Contains("toast: The SD card is not available", screen);
				Assert.DoesNotContain("Select File", screen);
			}
		}
	}
}
