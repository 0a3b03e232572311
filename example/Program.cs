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
				while (!device.IsFinished)
				{
					//the end of the input leaves as quit does
					string line = Console.ReadLine() ?? "quit";
					Console.Write(device.Execute(line));
					//quit ends the app as killing its process does on a device, with whatever threads it still runs
					if (line.Trim() == "quit")
						Environment.Exit(0);
				}
			}
		}
	}
}
