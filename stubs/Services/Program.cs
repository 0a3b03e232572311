//Replacement for the maker's web services and for the flight simulator's feed: the command line of the stand-in.
//  dotnet run --project stubs/Services [-- --port N]                                          HTTP services (default port 8765)
//  dotnet run --project stubs/Services -- sim PORT lat lon altMeters hdgTrue [hdgMag ias gs vs]   simulator feed on 127.0.0.1:PORT
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace EFBHD.Services
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			IDisposable server;
			bool sim = args.Length >= 2 && args[0] == "sim";
			string port = sim || args.Length == 2 ? args[1] : "8765";

			try
			{
				if (sim)
					server = SimFeed.Start(int.Parse(port, CultureInfo.InvariantCulture), args.Skip(2).ToArray());
				else if (args.Length == 0 || (args.Length == 2 && args[0] == "--port"))
					server = ServiceHost.Start(int.Parse(port, CultureInfo.InvariantCulture));
				else
					throw new ArgumentException("usage: [--port N] | sim PORT lat lon altMeters hdgTrue [hdgMag ias gs vs]");
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine(ex.Message);
				return 2;
			}
			Console.WriteLine(sim ? "EFB-HD simulator feed on 127.0.0.1:{0}" : "EFB-HD services on http://localhost:{0}/", port);

			//serve until killed (Ctrl+C or SIGTERM), then stop cleanly
			var stop = new ManualResetEventSlim();
			Console.CancelKeyPress += (s, e) =>
			{
				e.Cancel = true;
				stop.Set();
			};
			using (PosixSignalRegistration.Create(PosixSignal.SIGTERM, c =>
			{
				c.Cancel = true;
				stop.Set();
			}))
				stop.Wait();
			server.Dispose();
			return 0;
		}
	}
}
