//Replacement for the flight simulator's data feed (the FSUIPC / X-Plane plug-in the app's ValleTixTCPClient talks to):
//a TCP server on 127.0.0.1 answering each "req_gmap_dat" line with lat|lon|alt|hdgTrue[|hdgMag|ias|gs|vs].
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace EFBHD.Services
{
	public sealed class SimFeed : IDisposable
	{
		private readonly TcpListener listener;
		private readonly string answer;
		private readonly List<TcpClient> clients = new List<TcpClient>();
		private bool stopped;

		//values: lat lon altMeters hdgTrue [hdgMag ias gs vs] (4 or 8); Dispose stops the feed and drops its connections
		public static IDisposable Start(int port, params string[] values)
		{
			return new SimFeed(port, values);
		}

		//the port listened on (useful after Start(0, ...))
		public int Port
		{
			get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
		}

		private SimFeed(int port, string[] values)
		{
			answer = Answer(values);
			listener = new TcpListener(IPAddress.Loopback, port);
			listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
			listener.Start();
			new Thread(AcceptLoop) { IsBackground = true, Name = "SimFeed" }.Start();
		}

		//lat|lon|alt as numbers, the headings, speeds and vertical speed as integers (the client int.Parse's them)
		private static string Answer(string[] values)
		{
			if (values == null || (values.Length != 4 && values.Length != 8))
				throw new ArgumentException("give lat lon altMeters hdgTrue [hdgMag ias gs vs]");

			return string.Join("|", values.Select((v, i) =>
			{
				double d;
				if (!double.TryParse(v.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out d))
					throw new ArgumentException("not a number: " + v);
				return i < 3 ? d.ToString("0.######", CultureInfo.InvariantCulture) : ((int)Math.Round(d)).ToString(CultureInfo.InvariantCulture);
			}));
		}

		private void AcceptLoop()
		{
			while (true)
			{
				TcpClient client;
				try
				{
					client = listener.AcceptTcpClient();
				}
				catch
				{
					//the feed was stopped
					return;
				}

				lock (clients)
				{
					if (stopped)
					{
						client.Close();
						return;
					}
					clients.Add(client);
				}
				new Thread(() => Serve(client)) { IsBackground = true, Name = "SimFeed client" }.Start();
			}
		}

		//one answer line per request line; blank lines (the client sends "req_gmap_dat\n" + newline) are ignored
		private void Serve(TcpClient client)
		{
			try
			{
				var stream = client.GetStream();
				var reader = new StreamReader(stream);
				var writer = new StreamWriter(stream) { NewLine = "\n" };
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					if (line.Trim() != "req_gmap_dat")
						continue;
					writer.WriteLine(answer);
					writer.Flush();
				}
			}
			catch
			{
				//the connection was dropped
			}
			finally
			{
				lock (clients)
					clients.Remove(client);
				client.Close();
			}
		}

		public void Dispose()
		{
			lock (clients)
			{
				if (stopped)
					return;
				stopped = true;
				listener.Stop();

				//reset the connections so the app sees the feed go away at once
				foreach (var client in clients)
				{
					client.Client.LingerState = new LingerOption(true, 0);
					client.Close();
				}
				clients.Clear();
			}
		}
	}
}
