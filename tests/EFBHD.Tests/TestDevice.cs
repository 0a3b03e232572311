using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Android.Device;
using EFBHD.Services;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EFBHD.Tests
{
	//the app started on the stand-in device as example/ starts it, on its own HOME and SD card folder,
	//with the replacement services running at the address the valletix.json asset names
	public sealed class TestDevice : IDisposable
	{
		/// <summary>
		/// One set of services on port 8765 is shared by every TestDevice. Tests run one at a time
		/// because of this and the process-wide variables set below.
		/// </summary>
		static IDisposable services;

		/// <summary>
		/// A new Guid folder per device keeps runs and tests from sharing files.
		/// </summary>
		readonly string root = Path.Combine(Path.GetTempPath(), "efbhd-test-" + Guid.NewGuid().ToString("N"));

		public string Home { get { return Path.Combine(root, "home"); } }
		public string SdCard { get { return Path.Combine(root, "sdcard"); } }
		public Device Device { get; private set; }

		public TestDevice(bool withSdCard = true)
		{
			if (services == null)
				services = ServiceHost.Start(8765);
			Directory.CreateDirectory(Home);
			if (withSdCard)
				Directory.CreateDirectory(SdCard);
			// HOME and EXTERNAL_STORAGE are process-wide, so the device built last decides where
			// the app reads and writes.
			Environment.SetEnvironmentVariable("HOME", Home);
			Environment.SetEnvironmentVariable("EXTERNAL_STORAGE", SdCard);
		}

		//stops the replacement services (the service unreachable); the next TestDevice starts them again
		public static void StopServices()
		{
			if (services != null)
				services.Dispose();
			// Set to null so the next constructor starts the services again.
			services = null;
		}

		//stops the replacement services and answers on their port instead, until disposed: answer(path and query)
		//gives the body of a 200 reply, null a 404 (a service answering what the replacements never do)
		public static IDisposable ServeInstead(Func<string, string> answer)
		{
			// The services hold port 8765, so they must stop before this listener can take it.
			StopServices();
			var listener = new HttpListener();
			listener.Prefixes.Add("http://localhost:8765/");
			listener.Start();
			Task.Run(async () =>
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
						// GetContextAsync throws once the returned listener is disposed, which
						// ends the loop.
						return;
					}
					// The request body is read in full before the reply.
					context.Request.InputStream.CopyTo(Stream.Null);
					string text = answer(context.Request.Url.PathAndQuery);
					byte[] body = Encoding.UTF8.GetBytes(text ?? "not found");
					context.Response.StatusCode = text == null ? 404 : 200;
					context.Response.OutputStream.Write(body, 0, body.Length);
					context.Response.Close();
				}
			});
			return listener;
		}

		//a file on the SD card, its folders made
		public string SdFile(string relativePath, string text = "")
		{
			string path = Path.Combine(SdCard, relativePath);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, text);
			return path;
		}

		public TestDevice Launch()
		{
			// HOME and the SD card survive a relaunch, so settings and cache files carry over.
			if (Device != null)
				Device.Dispose();
			Device = Device.Launch(typeof(SplashActivity));
			return this;
		}

		//runs typed commands as a user would, returns the last screen
		public string Run(params string[] commands)
		{
			// With no commands, the current screen is returned.
			string screen = Device.Screen();
			foreach (string command in commands)
				screen = Device.Execute(command);
			return screen;
		}

		public void Dispose()
		{
			if (Device != null)
				Device.Dispose();
			try
			{
				// Files still held open leave the folder behind in temp; no error is raised.
				Directory.Delete(root, true);
			}
			catch (IOException)
			{
			}
		}
	}
}
