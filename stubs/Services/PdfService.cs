//Replacement for the maker's PDF conversion web service: takes the PDF the app uploads (WebClient.UploadFileAsync, multipart),
//renders its pages with pdftoppm (poppler-utils) and serves each page as a PNG.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace EFBHD.Services
{
	internal sealed class PdfService : IDisposable
	{
		//this server's own temp folder, removed when it stops
		private readonly string root = Path.Combine(Path.GetTempPath(), "efbhd-pdf-" + Guid.NewGuid().ToString("N"));

		public void Dispose()
		{
			try
			{
				if (Directory.Exists(root))
					Directory.Delete(root, true);
			}
			catch
			{
				//a page still being read; the temp folder is left behind
			}
		}

		//POST /pdf/upload?quality=q -> "guid_pagecount"
		public Reply Upload(string quality, string contentType, byte[] body)
		{
			byte[] pdf = MultipartFile(contentType, body);
			if (pdf == null || pdf.Length < 5 || Encoding.ASCII.GetString(pdf, 0, 5) != "%PDF-")
				return Reply.Text(500, "PDF conversion failed: the upload is not a PDF file");

			string guid = Guid.NewGuid().ToString("N");
			string folder = Path.Combine(root, guid);
			Directory.CreateDirectory(folder);
			string file = Path.Combine(folder, "upload.pdf");
			File.WriteAllBytes(file, pdf);

			//quality "0" low, "1" medium, "2" high (prefsPDFConversionValues)
			string error = Render(file, Path.Combine(folder, "page"), quality == "2" ? 150 : quality == "1" ? 100 : 50);
			int count = Pages(folder).Length;
			if (error != null || count == 0)
			{
				Directory.Delete(folder, true);
				return Reply.Text(500, "PDF conversion failed: " + (error ?? "the PDF has no pages"));
			}

			return Reply.Text(200, guid + "_" + count);
		}

		//GET /pdf/page?guid=g&n=i (0-based) -> the page's PNG
		public Reply Page(string guid, string n)
		{
			Guid parsed;
			int index;
			if (!Guid.TryParseExact(guid ?? string.Empty, "N", out parsed) || !int.TryParse(n, NumberStyles.None, CultureInfo.InvariantCulture, out index))
				return Reply.Text(404, "no such page");

			string[] pages = Pages(Path.Combine(root, guid.ToLowerInvariant()));
			if (index >= pages.Length)
				return Reply.Text(404, "no such page");

			return new Reply(200, "image/png", File.ReadAllBytes(pages[index]));
		}

		//the rendered pages in page order (pdftoppm names them prefix-1.png, prefix-01.png ... by page count)
		private static string[] Pages(string folder)
		{
			if (!Directory.Exists(folder))
				return new string[0];

			return Directory.GetFiles(folder, "page-*.png")
				.OrderBy(f => int.Parse(Path.GetFileNameWithoutExtension(f).Substring(5), CultureInfo.InvariantCulture))
				.ToArray();
		}

		//runs pdftoppm; null when it succeeded, else the error
		private static string Render(string pdf, string prefix, int dpi)
		{
			var start = new ProcessStartInfo("pdftoppm", new[] { "-png", "-r", dpi.ToString(CultureInfo.InvariantCulture), pdf, prefix })
			{
				RedirectStandardError = true,
				RedirectStandardOutput = true
			};

			try
			{
				using (var process = Process.Start(start))
				{
					var errors = process.StandardError.ReadToEndAsync();
					process.StandardOutput.ReadToEnd();
					if (!process.WaitForExit(120000))
					{
						process.Kill();
						return "pdftoppm took too long";
					}
					if (process.ExitCode != 0)
						return "pdftoppm failed (exit code " + process.ExitCode + "): " + errors.Result.Trim();
				}
			}
			catch (Win32Exception ex)
			{
				return "pdftoppm could not be started (install poppler-utils): " + ex.Message;
			}

			return null;
		}

		//the file part of a multipart/form-data body as WebClient.UploadFile sends it:
		//--boundary CRLF part headers CRLF CRLF file bytes CRLF --boundary-- CRLF; a body that is not multipart is the file itself
		private static byte[] MultipartFile(string contentType, byte[] body)
		{
			int at = contentType == null ? -1 : contentType.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
			if (at < 0)
				return body;

			string boundary = contentType.Substring(at + 9).Split(';')[0].Trim().Trim('"');
			int start = Find(body, "--" + boundary, 0);
			int headersEnd = start < 0 ? -1 : Find(body, "\r\n\r\n", start);
			int end = headersEnd < 0 ? -1 : Find(body, "\r\n--" + boundary, headersEnd + 4);
			if (end < 0)
				return null;

			return body.AsSpan(headersEnd + 4, end - headersEnd - 4).ToArray();
		}

		private static int Find(byte[] data, string text, int from)
		{
			int found = data.AsSpan(from).IndexOf(Encoding.ASCII.GetBytes(text));
			return found < 0 ? -1 : from + found;
		}
	}
}
