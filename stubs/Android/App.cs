// Stand-in for the Android platform: activities, application, intents, dialogs, AsyncTask, OS and Java.Lang basics
// (Android.App, Android.Content, Android.Content.PM, Android.OS, Android.Runtime, Java.Lang, Java.IO).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using Android.Content;
using Android.Content.Res;
using Android.Device;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Java.Lang
{
	//base of every platform object; wraps plain values as Xamarin's implicit conversions do
	public class Object
	{
		readonly object value;

		public Object()
		{
		}

		Object(object value)
		{
			this.value = value;
		}

		/// <summary>
		/// A wrapped bool prints as "True" in this stub, whereas Xamarin wraps it as a Java
		/// Boolean, which prints "true".
		/// </summary>
		public static implicit operator Object(bool v) { return new Object(v); }
		public static implicit operator Object(string v) { return v == null ? null : new Object(v); }

		public override string ToString()
		{
			return value != null ? Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture) : base.ToString();
		}
	}

	public class RuntimeException : System.Exception
	{
		public RuntimeException(string message) : base(message)
		{
		}
	}

	public class IllegalStateException : RuntimeException
	{
		public IllegalStateException(string message) : base(message)
		{
		}
	}

	public class ClassCastException : RuntimeException
	{
		public ClassCastException(string message) : base(message)
		{
		}
	}
}

namespace Java.IO
{
	public class File : Java.Lang.Object
	{
		public File(string path)
		{
			Path = path;
		}

		public string Path { get; }
		public override string ToString() { return Path; }
	}
}

namespace Android.Runtime
{
	public static class ResourceIdManager
	{
		public static void UpdateIdValues()
		{
		}
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class GeneratedEnumAttribute : Attribute
	{
	}
}

namespace Android.Content.PM
{
	[Flags]
	public enum ConfigChanges
	{
		KeyboardHidden = 32, Orientation = 128
	}
}

namespace Android.OS
{
	public class Bundle : Java.Lang.Object
	{
	}

	public static class SystemClock
	{
		public static void Sleep(long ms) { Thread.Sleep((int)ms); }
	}

	//the SD card is the folder in env EXTERNAL_STORAGE, as Android sets it
	public static class Environment
	{
		public const string MediaMounted = "mounted";
		public const string MediaRemoved = "removed";

		public static Java.IO.File ExternalStorageDirectory
		{
			get { return new Java.IO.File(System.Environment.GetEnvironmentVariable("EXTERNAL_STORAGE") ?? "/sdcard"); }
		}

		public static string ExternalStorageState
		{
			get
			{
				string dir = System.Environment.GetEnvironmentVariable("EXTERNAL_STORAGE");
				return !string.IsNullOrEmpty(dir) && System.IO.Directory.Exists(dir) ? MediaMounted : MediaRemoved;
			}
		}
	}

	//OnPreExecute on the UI thread, DoInBackground on the one serial worker (as Android 3+), OnPostExecute on the UI thread
	public abstract class AsyncTask : Java.Lang.Object
	{
		protected virtual void OnPreExecute()
		{
		}

		protected abstract Java.Lang.Object DoInBackground(params Java.Lang.Object[] @params);

		protected virtual void OnPostExecute(Java.Lang.Object result)
		{
		}

		/// <summary>
		/// Executing the same task twice runs it again in this stub, unlike Android, which throws
		/// IllegalStateException.
		/// </summary>
		public AsyncTask Execute(params Java.Lang.Object[] @params)
		{
			var device = Droid.Cur;
			device.Pend(1);
			try
			{
				OnPreExecute();
			}
			catch
			{
				device.Pend(-1);
				throw;
			}
			device.Background(() =>
			{
				Java.Lang.Object result;
				try
				{
					result = DoInBackground(@params);
				}
				catch
				{
					device.Pend(-1);
					throw;
				}
				device.Post(() =>
				{
					device.Pend(-1);
					OnPostExecute(result);
				});
			});
			return this;
		}
	}
}

namespace Android.Content
{
	public abstract class Context : Java.Lang.Object
	{
		public virtual Resources Resources { get { return Droid.Cur.Resources; } }
		public AssetManager Assets { get { return Droid.Cur.Assets; } }

		public string GetString(int resId)
		{
			return Resources.GetString(resId);
		}

		public string GetText(int resId)
		{
			return Resources.GetString(resId);
		}

		public virtual void StartActivity(Intent intent)
		{
			Droid.Cur.StartActivity(null, intent, -1);
		}

		public void StartActivity(Type type)
		{
			StartActivity(new Intent(this, type));
		}
	}

	[Flags]
	public enum ActivityFlags
	{
		NewTask = 0x10000000
	}

	public class Intent : Java.Lang.Object
	{
		internal readonly Dictionary<string, object> extras = new Dictionary<string, object>();

		public Intent()
		{
		}

		public Intent(Context context, Type type)
		{
			ComponentType = type;
		}

		public Type ComponentType { get; set; }
		public ActivityFlags Flags { get; set; }

		public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
		public Intent PutExtra(string name, string value) { extras[name] = value; return this; }
		public Intent PutExtra(string name, int value) { extras[name] = value; return this; }
		public Intent PutStringArrayListExtra(string name, IList<string> value) { extras[name] = new List<string>(value); return this; }
		public string GetStringExtra(string name) { return Get(name, (string)null); }
		public int GetIntExtra(string name, int defaultValue) { return Get(name, defaultValue); }
		public IList<string> GetStringArrayListExtra(string name) { return Get(name, (IList<string>)null); }

		T Get<T>(string name, T defaultValue)
		{
			object v;
			return extras.TryGetValue(name, out v) && v is T ? (T)v : defaultValue;
		}
	}
}

namespace Android.App
{
	public enum Result
	{
		Canceled = 0, Ok = -1, FirstUser = 1
	}

	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public string Theme { get; set; }
		public string Icon { get; set; }
		public bool MainLauncher { get; set; }
		public bool NoHistory { get; set; }
		public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
	}

	public class Application : Context
	{
		public static Context Context { get { return Droid.Cur.App; } }
	}

	public class Activity : Context
	{
		internal Activity caller;
		internal int requestCode = -1;
		internal Result resultCode = Result.Canceled;
		internal Intent resultData;
		internal bool started, resumed, finishing, destroyed;
		internal readonly FrameLayout decor;
		//the device this activity runs on (threads of a finished test must not post into the next one)
		internal readonly Device.Device device = Droid.Cur;

		public Activity()
		{
			decor = new FrameLayout(this);
			decor.owner = this;
			var attr = Attr;
			Title = attr != null && attr.Label != null ? attr.Label : Droid.Cur.Res.AppLabel(GetType().Name);
		}

		internal ActivityAttribute Attr { get { return GetType().GetCustomAttribute<ActivityAttribute>(false); } }
		internal bool NoHistory { get { return Attr != null && Attr.NoHistory; } }

		public Intent Intent { get; set; }
		public Activity Parent { get; internal set; }
		public string Title { get; set; }
		public Window Window { get; } = new Window();
		public LayoutInflater LayoutInflater { get { return new LayoutInflater(this); } }
		public Application Application { get { return Droid.Cur.App; } }

		/// <summary>
		/// Overrides that skip the base OnCreate go unnoticed in this stub, unlike Android, which
		/// throws SuperNotCalledException.
		/// </summary>
		protected virtual void OnCreate(Bundle savedInstanceState) { }
		protected virtual void OnStart() { }
		protected virtual void OnPostCreate(Bundle savedInstanceState) { }
		protected virtual void OnResume() { }
		protected virtual void OnPause() { }
		protected virtual void OnStop() { }
		protected virtual void OnDestroy() { }
		protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
		public virtual void OnConfigurationChanged(Configuration newConfig) { }

		public virtual void OnBackPressed()
		{
			Finish();
		}

		//lifecycle entry points for the device
		internal virtual void DoCreate() { OnCreate(null); }
		internal virtual void DoStart() { if (!started) { started = true; OnStart(); OnPostCreate(null); } }
		internal virtual void DoResume() { if (!resumed) { resumed = true; OnResume(); } Droid.Cur.RequestLayout(); }
		internal virtual void DoPause() { if (resumed) { resumed = false; OnPause(); } }
		internal virtual void DoDestroy() { DoPause(); if (!destroyed) { destroyed = true; OnStop(); OnDestroy(); } }
		internal void DoResult(int code, Result result, Intent data) { OnActivityResult(code, result, data); }

		public virtual void SetContentView(int layoutResID)
		{
			SetContentView(LayoutInflater.Inflate(layoutResID, null));
		}

		public virtual void SetContentView(View view)
		{
			if (view.Parent == decor)
				decor.RemoveView(view);
			decor.RemoveAllViews();
			decor.AddView(view);
			OnContentChanged();
		}

		internal virtual void OnContentChanged()
		{
		}

		public View FindViewById(int id)
		{
			return decor.FindViewById(id);
		}

		public T FindViewById<T>(int id) where T : View
		{
			return (T)decor.FindViewById(id);
		}

		public void RunOnUiThread(Action action)
		{
			device.RunOnUi(action);
		}

		public override void StartActivity(Intent intent)
		{
			device.StartActivity(this, intent, -1);
		}

		public void StartActivityForResult(Intent intent, int requestCode)
		{
			device.StartActivity(this, intent, requestCode);
		}

		public void StartActivityForResult(Type type, int requestCode)
		{
			StartActivityForResult(new Intent(this, type), requestCode);
		}

		public void SetResult(Result resultCode)
		{
			SetResult(resultCode, null);
		}

		public void SetResult(Result resultCode, Intent data)
		{
			this.resultCode = resultCode;
			this.resultData = data;
		}

		public virtual void Finish()
		{
			//an embedded (tab) activity finishes its parent, as Android's finishFromChild does
			if (Parent != null)
			{
				Parent.Finish();
				return;
			}
			if (finishing)
				return;
			finishing = true;
			device.Post(() => device.Remove(this));
		}
	}

	public class ListActivity : Activity
	{
		ListView list;
		IListAdapter adapter;

		public ListView ListView { get { EnsureList(); return list; } }

		public IListAdapter ListAdapter
		{
			get { return adapter; }
			set
			{
				EnsureList();
				adapter = value;
				list.Adapter = value;
			}
		}

		void EnsureList()
		{
			if (list == null)
				SetContentView(new ListView(this) { Id = Android.Resource.Id.List });
		}

		internal override void OnContentChanged()
		{
			list = FindViewById(Android.Resource.Id.List) as ListView;
			if (list == null)
				throw new Java.Lang.RuntimeException("Your content must have a ListView whose id attribute is 'android.R.id.list'");
			list.Adapter = adapter;
		}

		protected virtual void OnListItemClick(ListView l, View v, int position, long id)
		{
		}

		internal void ListItemClick(ListView l, View v, int position, long id)
		{
			OnListItemClick(l, v, position, id);
		}
	}

	//tab contents run as embedded activities (Parent = this), as Android's ActivityGroup does
	public class TabActivity : Activity
	{
		TabHost host;

		public TabHost TabHost { get { return host; } }
		public Activity CurrentActivity { get { return host == null ? null : host.CurrentChild; } }

		internal override void OnContentChanged()
		{
			host = FindViewById(Android.Resource.Id.TabHost) as TabHost;
			if (host == null)
				throw new Java.Lang.RuntimeException("Your content must have a TabHost whose id attribute is 'android.R.id.tabhost'");
			host.Setup(this);
		}

		internal IEnumerable<Activity> Children { get { return host == null ? new Activity[0] : host.Children; } }

		internal override void DoStart()
		{
			base.DoStart();
			if (CurrentActivity != null)
				CurrentActivity.DoStart();
		}

		internal override void DoResume()
		{
			base.DoResume();
			if (CurrentActivity != null)
			{
				CurrentActivity.DoStart();
				CurrentActivity.DoResume();
			}
		}

		internal override void DoPause()
		{
			if (CurrentActivity != null)
				CurrentActivity.DoPause();
			base.DoPause();
		}

		internal override void DoDestroy()
		{
			foreach (var child in Children)
				child.DoDestroy();
			base.DoDestroy();
		}

		//starts the content activity of a tab, embedded in this one
		internal Activity StartChild(Intent intent)
		{
			var child = (Activity)Activator.CreateInstance(intent.ComponentType);
			child.Parent = this;
			child.Intent = intent;
			child.DoCreate();
			if (started)
				child.DoStart();
			if (resumed)
				child.DoResume();
			return child;
		}
	}

	public class DialogClickEventArgs : EventArgs
	{
		public DialogClickEventArgs(int which)
		{
			Which = which;
		}

		public int Which { get; }
	}

	public class Dialog : Java.Lang.Object
	{
		internal readonly Context context;
		internal string title, message;
		internal bool cancelable = true;

		public Dialog(Context context)
		{
			this.context = context;
		}

		public bool IsShowing { get; private set; }
		public event EventHandler CancelEvent;

		public void SetTitle(string title) { this.title = title; }
		public void SetTitle(int resId) { title = context.GetString(resId); }
		public void SetCancelable(bool flag) { cancelable = flag; }

		public virtual void Show()
		{
			if (IsShowing)
				return;
			IsShowing = true;
			Droid.Cur.Dialogs.Add(this);
		}

		public void Hide()
		{
			IsShowing = false;
			Droid.Cur.Dialogs.Remove(this);
		}

		public void Dismiss()
		{
			if (!IsShowing)
				return;
			Hide();
		}

		public void Cancel()
		{
			if (CancelEvent != null)
				CancelEvent(this, EventArgs.Empty);
			Dismiss();
		}

		internal virtual string Describe()
		{
			return "dialog: " + title + " | " + message;
		}

		internal virtual string Press(bool positive)
		{
			if (positive)
				return "the dialog has no yes button";
			if (!cancelable)
				return "the dialog cannot be cancelled";
			Cancel();
			return null;
		}
	}

	public class AlertDialog : Dialog
	{
		internal string yesText, noText;
		internal EventHandler<DialogClickEventArgs> yes, no;
		internal int icon;

		public AlertDialog(Context context) : base(context)
		{
		}

		public void SetMessage(string message) { this.message = message; }

		internal override string Describe()
		{
			return "dialog: " + title + " | " + message + (yesText != null ? " [yes: " + yesText + "]" : "") + (noText != null ? " [no: " + noText + "]" : "");
		}

		internal override string Press(bool positive)
		{
			var handler = positive ? yes : no;
			if ((positive ? yesText : noText) == null)
				return base.Press(positive);
			Dismiss();
			if (handler != null)
				handler(this, new DialogClickEventArgs(positive ? -1 : -2));
			return null;
		}

		public class Builder
		{
			readonly AlertDialog dialog;

			public Builder(Context context)
			{
				dialog = new AlertDialog(context);
			}

			public Builder SetTitle(string title) { dialog.title = title; return this; }
			public Builder SetTitle(int resId) { dialog.SetTitle(resId); return this; }
			public Builder SetMessage(string message) { dialog.message = message; return this; }
			public Builder SetIcon(int resId) { dialog.icon = resId; return this; }
			public Builder SetCancelable(bool flag) { dialog.cancelable = flag; return this; }
			public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.yesText = text; dialog.yes = handler; return this; }
			public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.noText = text; dialog.no = handler; return this; }
			public AlertDialog Show() { dialog.Show(); return dialog; }
		}
	}

	public enum ProgressDialogStyle
	{
		Horizontal = 1
	}

	public class ProgressDialog : AlertDialog
	{
		ProgressDialogStyle style;

		public ProgressDialog(Context context) : base(context)
		{
		}

		public int Progress { get; set; }
		public int Max { get; set; } = 100;

		public void SetProgressStyle(ProgressDialogStyle style) { this.style = style; }

		public static ProgressDialog Show(Context context, string title, string message)
		{
			var d = new ProgressDialog(context);
			d.title = title;
			d.message = message;
			d.cancelable = false;
			d.Show();
			return d;
		}

		internal override string Describe()
		{
			return "progress: " + title + " | " + message + (style == ProgressDialogStyle.Horizontal ? string.Format(" ({0}/{1})", Progress, Max) : "");
		}
	}
}
