// The host's part: starts EFB-HD's SplashActivity on the stand-in device and reads typed commands.
using System;
using Android.Device;

namespace Example
{
	public static class Program
	{
		public static void Main()
		{
			using (var device = Device.Launch(typeof(EFBHD.SplashActivity)))
			{
				Console.Write(device.Screen());
				string line;
				while (!device.IsFinished && (line = Console.ReadLine()) != null)
				{
					Console.Write(device.Execute(line));
					if (line.Trim() == "quit")
						break;
				}
			}
		}
	}
}
