using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using SkiaSharp;
using Xunit;

namespace EFBHD.Tests
{
	//the Weather images tab against images served by the test on localhost
	public sealed class WeatherImagesTests : IDisposable
	{
		const string Url = "http://127.0.0.1:9250/";
		readonly TestDevice t = new TestDevice();
		readonly HttpListener server = new HttpListener();
		/// <summary>
		/// Changed only through Interlocked, since requests are served on parallel tasks.
		/// </summary>
		int grown;

		public WeatherImagesTests()
		{
			server.Prefixes.Add(Url);
			server.Start();
			Task.Run(() =>
			{
				try
				{
					while (true)
					{
						var c = server.GetContext();
						// Each request runs on its own task, so a stalled one does not hold up the
						// rest.
						Task.Run(() => Serve(c));
					}
				}
				catch (Exception)
				{
				}
			});
		}

		//imgN: a PNG 40+N wide; grow: a wider one each time; tiny: a PNG under 1 KB; text: not an image; stall: no answer
		void Serve(HttpListenerContext c)
		{
			string path = c.Request.Url.AbsolutePath.TrimStart('/');
			if (path == "stall")
				return;
			// text is 3000 zero bytes, over 1 KB but not an image. img1 is 41 wide. grow answers
			// 41, then 42, and so on. Any other path gets a 404.
			byte[] body = path == "text" ? new byte[3000] : path == "tiny" ? Png(2) : path == "grow" ? Png(40 + Interlocked.Increment(ref grown))
				: path.StartsWith("img") ? Png(40 + int.Parse(path.Substring(3))) : null;
			if (body == null)
				c.Response.StatusCode = 404;
			else
				c.Response.OutputStream.Write(body, 0, body.Length);
			c.Response.Close();
		}

		static byte[] Png(int width)
		{
			// Seeding with the width gives the same bytes for the same width. Random pixels keep
			// the PNG from compressing, so its size follows the width and a 2-wide image stays
			// small.
			var random = new Random(width);
			using (var bitmap = new SKBitmap(width, 40))
			{
				for (int x = 0; x < width; x++)
					for (int y = 0; y < 40; y++)
						bitmap.SetPixel(x, y, new SKColor((uint)random.Next() | 0xff000000));
				using (var data = bitmap.Encode(SKEncodedImageFormat.Png, 100))
					return data.ToArray();
			}
		}

		public void Dispose()
		{
			t.Dispose();
			server.Close();
		}

		/// <summary>
		/// Files the app keeps in HOME.
		/// </summary>
		string Kept(string name) { return Path.Combine(t.Home, name); }

		//a .wx file (description / URL line pairs, {0} = the server) in the WX links folder, the app on the Weather tab
		void StartWithLinks(string lines)
		{
			// string.Format puts the server in place of {0}, so link lines must not hold other
			// braces.
			t.SdFile("EFB/WXLinks/mine.wx", string.Format(lines, Url));
			t.Launch().Run("tab 2");
		}

		//large image -> menu row 1 -> the file -> link row
		string Pick(int row)
		{
			return t.Run("tap 200", "tap list 1", "tap list 1", "tap list " + row);
		}

		[Fact]
		public void CustomLinkImageIsDownloadedKeptAndShownAfterRestart()
		{
			StartWithLinks("Radar\n{0}img1\n");
			Assert.Contains("1. icon=dataset48 | name=\"mine\"", t.Run("tap 200", "tap list 1"));
			Assert.Contains("activity: WX Custom Links", t.Run("tap list 1"));
			string screen = t.Run("tap list 0");
			// #200 is the large image and #1000 the first small one.
			Assert.Contains("#200: bitmap 41x40", screen);
			Assert.Contains("#1000: bitmap 41x40", screen);
			// The bookmark file holds description and URL lines in pairs.
			Assert.Equal(new[] { "Radar", Url + "img1" }, File.ReadAllLines(Kept("wxbookmarks.txt")));
			Assert.True(File.Exists(Kept("wximage0.png")));
			screen = t.Launch().Run("tab 2");
			Assert.Contains("#200: bitmap 41x40", screen);
			Assert.Contains("#1000: bitmap 41x40", screen);
		}

		[Fact]
		public void SmallImageTapReloadAndDeleteAllWithConfirm()
		{
			StartWithLinks("First\n{0}grow\nSecond\n{0}img5\n");
			// The first pick of grow is 41 wide; picking img5 then shows 45 large.
			Pick(0);
			Assert.Contains("#200: bitmap 45x40", Pick(1));
			// Tapping a small image shows it large from the kept copy without a new download, so
			// it is still 41.
			string screen = t.Run("tap 2000");
			Assert.Contains("#200: bitmap 41x40", screen);
			Assert.Contains("toast: First", screen);
			// Reload fetches the large image's link again, which answers 42 wide, while the small
			// copy at #2000 stays 41.
			screen = t.Run("tap 200", "tap list 2");
			Assert.Contains("#200: bitmap 42x40", screen);
			Assert.Contains("#2000: bitmap 41x40", screen);
			// Deleting asks first, and "no" keeps every image.
			Assert.Contains("dialog: Delete weather images", t.Run("tap 200", "tap list 3"));
			Assert.Contains("#1000: bitmap 45x40", t.Run("dialog no"));
			screen = t.Run("tap 200", "tap list 3", "dialog yes");
			Assert.Contains("#200: efbtransparent", screen);
			Assert.Contains("#1000: no image", screen);
			Assert.False(File.Exists(Kept("wxbookmarks.txt")) || File.Exists(Kept("wximage0.png")));
		}

		[Fact]
		public void RotateLaysOutForPortraitAndBack()
		{
			t.Launch().Run("tab 2");
			Func<int[]> sizes = () => t.Device.OnUiThread(() =>
			{
				var wx = (WXImages)t.Device.CurrentActivity;
				return new[] { wx.ImageLarge.Width, wx.ImageLarge.Height, wx.ImagesSmall[0].Width, wx.ImagesSmall[0].Height };
			});
			int[] landscape = sizes();
			// In landscape the large image is taller than five small heights.
			Assert.True(landscape[1] > landscape[3] * 5, "six small images beside the large one");
			Assert.Contains("orientation: portrait", t.Run("rotate"));
			int[] portrait = sizes();
			Assert.True(portrait[2] < portrait[0] / 2, "three small images in a row under the large one");
			t.Run("rotate");
			Assert.Equal(landscape, sizes());
		}

		[Fact]
		public void KeepsAtMostSixNewestFirst()
		{
			// Seven links are picked; only six are kept.
			StartWithLinks(string.Concat(Enumerable.Range(1, 7).Select(i => "Image " + i + "\n{0}img" + i + "\n")));
			string screen = null;
			for (int i = 0; i < 7; i++)
				screen = Pick(i);
			// The last pick (img7) is large at 47 wide. The small ones run from 47 down to 42,
			// newest first.
			Assert.Contains("#200: bitmap 47x40", screen);
			for (int i = 0; i < 6; i++)
				Assert.Contains(string.Format("#{0}: bitmap {1}x40", 1000 * (i + 1), 47 - i), screen);
			// img1 is dropped, so the bookmarks hold img7 down to img2, one pair each.
			Assert.Equal(Enumerable.Range(2, 6).Reverse().SelectMany(i => new[] { "Image " + i, Url + "img" + i }), File.ReadAllLines(Kept("wxbookmarks.txt")));
			// The files are wximage0 to wximage5, one for each kept image.
			Assert.True(File.Exists(Kept("wximage5.png")));
			Assert.False(File.Exists(Kept("wximage6.png")));
			// The same images in the same order come back after a restart.
			Assert.Equal(screen.Split('\n').Where(l => l.Contains("bitmap")), t.Launch().Run("tab 2").Split('\n').Where(l => l.Contains("bitmap")));
		}

		[Fact]
		public void BookmarkFileWhoseLinesDoNotPairClearsAll()
		{
			// Three lines do not pair, so every bookmark and image is removed at the start.
			File.WriteAllLines(Kept("wxbookmarks.txt"), new[] { "Radar", Url + "img1", "Stray" });
			File.WriteAllBytes(Kept("wximage0.png"), Png(1));
			string screen = t.Launch().Run("tab 2");
			Assert.Contains("#200: efbtransparent", screen);
			Assert.Contains("#1000: no image", screen);
			Assert.False(File.Exists(Kept("wxbookmarks.txt")) || File.Exists(Kept("wximage0.png")));
		}

		[Fact]
		public async Task NotAnImageFailedTooSmallAndCancelledToasts()
		{
			StartWithLinks("Text page\n{0}text\nTiny image\n{0}tiny\nMissing\n{0}missing\nStalled\n{0}stall\n");
			Assert.Contains("toast: The downloaded file is not an image", Pick(0));
			// An image under 1 KB and a 404 both fail with the same toast.
			Assert.Contains("toast: Download failed", Pick(1));
			Assert.Contains("toast: Download failed", Pick(2));
			// Opens the link list without picking a row.
			t.Run("tap 200", "tap list 1", "tap list 1");
			//the user presses back while the progress dialog shows
			var tap = Task.Run(() => t.Device.Execute("tap list 3"));
			for (int i = 0; i < 300 && !t.Device.Screen().Contains("progress: Weather image"); i++)
				Thread.Sleep(100);
			// The toast can land in either screen, so both are searched.
			string said = t.Device.Execute("back") + await tap;
			Assert.Contains("toast: Download cancelled", said);
			Assert.DoesNotContain("still busy", said);
			Assert.DoesNotContain("progress:", t.Run("screen"));
			// A cancelled download is never bookmarked.
			Assert.False(File.Exists(Kept("wxbookmarks.txt")));
		}

		[Fact]
		public void LinkListsShowDefaultsAndSkipShortLines()
		{
			// The pairs for "ab" and "No link" are skipped for their short lines; only "Kept one"
			// is listed.
			StartWithLinks("ab\n{0}img1\nNo link\nhttp://x.y\nKept one\n{0}img2\n");
			string list = t.Run("tap 200", "tap list 1", "tap list 1");
			Assert.Contains("ListView list: 1 rows", list);
			Assert.Contains("0. wxitem_description=\"Kept one\"", list);
			string defaults = t.Run("back", "tap 200", "tap list 0");
			Assert.Contains("activity: WX Default Links", defaults);
			Assert.Contains("0. wxitem_description=", defaults);
		}
	}
}
