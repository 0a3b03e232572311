//Replacement for the maker's web services: one HTTP server on localhost serving every URL of the app's valletix.json
//(entitlements, registration, PDF conversion, nearest airports, flightplans, map page).
using System;
using System.Collections.Concurrent;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Web;

namespace EFBHD.Services
{
	public sealed class ServiceHost : IDisposable
	{
		private readonly HttpListener listener = new HttpListener();
		private readonly PdfService pdf = new PdfService();

		//starts the HTTP server on http://localhost:port/ and http://127.0.0.1:port/; Dispose stops it
		public static IDisposable Start(int port)
		{
			return new ServiceHost(port);
		}

		private ServiceHost(int port)
		{
			listener.Prefixes.Add(string.Format("http://localhost:{0}/", port));
			listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
			listener.Start();
			Task.Run(AcceptLoop);
		}

		public void Dispose()
		{
			listener.Close();
			pdf.Dispose();
		}

		private async Task AcceptLoop()
		{
			while (true)
			{
				HttpListenerContext context;
				try
				{
					context = await listener.GetContextAsync();
				}
				catch
				{
					//the listener was closed
					return;
				}
				_ = Task.Run(() => Handle(context));
			}
		}

		private void Handle(HttpListenerContext context)
		{
			Reply reply;
			try
			{
				reply = Route(context.Request);
			}
			catch (Exception ex)
			{
				reply = Reply.Text(500, "service error: " + ex.Message);
			}

			try
			{
				var response = context.Response;
				response.StatusCode = reply.Status;
				response.ContentType = reply.ContentType;
				response.ContentLength64 = reply.Body.Length;
				response.OutputStream.Write(reply.Body, 0, reply.Body.Length);
				response.Close();
			}
			catch
			{
				//the client went away or the server is stopping
			}
		}

		private Reply Route(HttpListenerRequest request)
		{
			string path = request.Url.AbsolutePath.TrimEnd('/');
			bool post = request.HttpMethod == "POST";
			NameValueCollection query = request.QueryString;

			switch (path)
			{
				case "/entitlements":
					return Reply.Text(200, Entitlements.Answer(query["lastname"], query["code"]));
				case "/register":
					return Reply.Text(200, RegistrationRefusedPage, "text/html");
				case "/pdf/upload":
					return post ? pdf.Upload(query["quality"], request.ContentType, ReadBody(request)) : Reply.Text(405, "POST the PDF file");
				case "/pdf/page":
					return pdf.Page(query["guid"], query["n"]);
				case "/nearest":
					return NearestAirports.Answer(query);
				case "/flightplans":
					return post ? FlightplanService.Answer(HttpUtility.ParseQueryString(Encoding.UTF8.GetString(ReadBody(request)))) : Reply.Text(405, "POST a form with function=...");
				case "/map":
					return Reply.Text(200, MapPage, "text/html");
				default:
					return Reply.Text(404, "not found: " + path);
			}
		}

		private static byte[] ReadBody(HttpListenerRequest request)
		{
			using (var body = new MemoryStream())
			{
				request.InputStream.CopyTo(body);
				return body.ToArray();
			}
		}

		//the licence service stand-in never registers anyone, so it never leads to the success page
		private static readonly string RegistrationRefusedPage = Page("Registration refused",
			"The registration was refused: this licence service stand-in does not register e-mail addresses or purchase keys.");

		//the map WebView's page (the moving-map renderer is not rebuilt)
		private static readonly string MapPage = Page("EFB-HD Map",
			"Map page of the replacement services: chart layers, flightplans, the direct-to line and the aircraft are not drawn here.");

		private static string Page(string title, string text)
		{
			return string.Format("<!DOCTYPE html>\n<html><head><title>{0}</title></head>\n<body><h1>{0}</h1>\n<p>{1}</p>\n</body></html>\n", title, text);
		}
	}

	//the billing stand-in: answers unpaid (entitlements=none) unless a test granted an answer for that lastname and code
	public static class Entitlements
	{
		public const string None = "entitlements=none";

		private static readonly ConcurrentDictionary<string, string> granted = new ConcurrentDictionary<string, string>();

		//the answer for lastname + code from now on (e.g. "navaids=1&ussec=1"); a null answer takes the grant back
		public static void Grant(string lastname, string code, string answer)
		{
			if (answer == null)
				granted.TryRemove(Key(lastname, code), out answer);
			else
				granted[Key(lastname, code)] = answer;
		}

		internal static string Answer(string lastname, string code)
		{
			string answer;
			return granted.TryGetValue(Key(lastname, code), out answer) ? answer : None;
		}

		private static string Key(string lastname, string code)
		{
			return (lastname ?? string.Empty) + "\n" + (code ?? string.Empty);
		}
	}

	//an HTTP answer
	internal sealed class Reply
	{
		public readonly int Status;
		public readonly string ContentType;
		public readonly byte[] Body;

		public Reply(int status, string contentType, byte[] body)
		{
			Status = status;
			ContentType = contentType;
			Body = body;
		}

		public static Reply Text(int status, string text, string contentType = "text/plain")
		{
			return new Reply(status, contentType + "; charset=utf-8", Encoding.UTF8.GetBytes(text));
		}
	}
}
