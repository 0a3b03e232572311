/*
 * Launcher activity that shows the splash theme, waits two seconds, then starts Main. NoHistory
 * keeps it off the back stack.
 */
using Android.App;
using Android.OS;


namespace EFBHD
{
	[Activity(Icon = "@drawable/icon", MainLauncher = true, NoHistory = true, Theme = "@style/Theme.Splash")]
	public class SplashActivity : Activity
	{
		public SplashActivity()
		{
		}

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			SystemClock.Sleep(2000);

			StartActivity(typeof(Main));
		}
	}
}
