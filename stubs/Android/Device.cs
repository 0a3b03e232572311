// Stand-in for the Android platform: the text-mode device. It runs the UI looper thread (with its own
// SynchronizationContext), the AsyncTask worker, the activity stack, layout passes, and reads typed commands.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Preferences;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace Android.Device
{
	internal static class Droid
	{
		internal static Device Current;

		internal static Device Cur
		{
			get
			{
				var d = Current;
				if (d == null)
					throw new InvalidOperationException("no Android.Device.Device has been launched");
				return d;
			}
		}
	}

	//posts to the UI looper and counts the async operations (WebClient) started on it
	sealed class UiContext : SynchronizationContext
	{
		readonly Device device;

		public UiContext(Device device)
		{
			this.device = device;
		}

		public override void Post(SendOrPostCallback d, object state) { device.Post(() => d(state)); }
		public override void Send(SendOrPostCallback d, object state) { device.OnUiThread(() => d(state)); }
		public override void OperationStarted() { device.Pend(1); }
		public override void OperationCompleted() { device.Pend(-1); }
		public override SynchronizationContext CreateCopy() { return this; }
	}

	public sealed class Device : IDisposable
	{
		const string Usage = "usage: screen | tap ID [row] | item N [value] | tab N | back | dialog yes|no | rotate | wait [seconds] | quit";
		readonly BlockingCollection<Tuple<Action, bool>> queue = new BlockingCollection<Tuple<Action, bool>>();
		readonly BlockingCollection<Action> background = new BlockingCollection<Action>();
		readonly Thread looper, worker;
		readonly List<string> log = new List<string>();
		readonly List<Activity> stack = new List<Activity>();
		SharedPrefs prefs;
		int queued, pending;
		bool layoutRequested, launched, crashed, quit;

		internal readonly ResourceStore Res;
		internal readonly string DataDir;
		internal readonly Application App;
		internal readonly Configuration Config = new Configuration();
		internal readonly Resources Resources = new Resources();
		internal readonly AssetManager Assets = new AssetManager();
		internal readonly List<Dialog> Dialogs = new List<Dialog>();
		internal int ScreenWidth = 1280, ScreenHeight = 800;

		Device(Type launcher)
		{
			if (Droid.Current != null)
				Droid.Current.Dispose();
			Droid.Current = this;
			//the app's data folder (Android's Personal folder) is HOME; .NET 8+ on Linux would answer $HOME/Documents or ""
			DataDir = System.Environment.GetEnvironmentVariable("HOME") ?? Path.GetTempPath();
			System.Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", DataDir);
			Res = new ResourceStore(launcher.Assembly);
			App = new Application();
			looper = new Thread(Loop) { IsBackground = true, Name = "UI looper" };
			worker = new Thread(Work) { IsBackground = true, Name = "AsyncTask worker" };
			looper.Start();
			worker.Start();
		}

		//starts the launcher activity on a fresh device (data folder HOME, SD card EXTERNAL_STORAGE) and runs until idle
		public static Device Launch(Type launcherActivity)
		{
			var d = new Device(launcherActivity);
			d.Post(() => d.Start(null, new Intent(d.App, launcherActivity), -1));
			d.WaitIdle(60);
			return d;
		}

		internal ISharedPreferences Prefs
		{
			get
			{
				lock (log)
				{
					if (prefs == null)
						prefs = new SharedPrefs(Path.Combine(DataDir, "shared_prefs", "EFBHD_preferences.xml"));
					return prefs;
				}
			}
		}

		public Activity TopActivity { get { return OnUiThread(() => stack.LastOrDefault()); } }

		public Activity CurrentActivity
		{
			get { return OnUiThread(() => Visible()); }
		}

		public bool IsFinished { get { return crashed || quit || (launched && stack.Count == 0); } }

		Activity Visible()
		{
			var top = stack.LastOrDefault();
			var tabs = top as TabActivity;
			return tabs != null && tabs.CurrentActivity != null ? tabs.CurrentActivity : top;
		}

		#region looper, worker, idle

		internal void Post(Action action) { Enqueue(action, false); }

		void Enqueue(Action action, bool system)
		{
			if (crashed && !system)
				return;
			Interlocked.Increment(ref queued);
			try
			{
				queue.Add(Tuple.Create(action, system));
			}
			catch (InvalidOperationException)
			{
				Interlocked.Decrement(ref queued);
			}
		}

		internal void RunOnUi(Action action)
		{
			if (Thread.CurrentThread == looper)
				action();
			else
				Post(action);
		}

		internal void Pend(int delta) { Interlocked.Add(ref pending, delta); }
		internal void Background(Action action) { background.Add(action); }
		internal void RequestLayout() { layoutRequested = true; }

		internal void Toast(string text)
		{
			lock (log)
				log.Add("toast: " + text);
		}

		void Loop()
		{
			SynchronizationContext.SetSynchronizationContext(new UiContext(this));
			foreach (var item in queue.GetConsumingEnumerable())
			{
				try
				{
					if (!crashed || item.Item2)
					{
						item.Item1();
						for (int i = 0; i < 5 && layoutRequested && !crashed; i++)
							Layout();
					}
				}
				catch (Exception e)
				{
					Crash(e);
				}
				finally
				{
					Interlocked.Decrement(ref queued);
				}
			}
		}

		void Work()
		{
			foreach (var action in background.GetConsumingEnumerable())
			{
				try
				{
					if (!crashed)
						action();
				}
				catch (Exception e)
				{
					Crash(e);
				}
			}
		}

		//an unhandled exception in app code ends the app, as on a device
		void Crash(Exception e)
		{
			lock (log)
			{
				log.Add("CRASH: " + e.GetType().FullName + ": " + e.Message + System.Environment.NewLine + e.StackTrace);
				crashed = true;
			}
		}

		bool Idle { get { return Volatile.Read(ref queued) == 0 && Volatile.Read(ref pending) == 0; } }

		//runs until the UI queue is empty and no AsyncTask / WebView fetch / WebClient operation is pending
		public bool WaitIdle(double seconds = 10)
		{
			var end = DateTime.UtcNow.AddSeconds(seconds);
			int calm = 0;
			while (DateTime.UtcNow < end)
			{
				if (IsFinished && Volatile.Read(ref queued) == 0)
					return true;
				calm = Idle ? calm + 1 : 0;
				if (calm >= 3)
					return true;
				Thread.Sleep(15);
			}
			return Idle;
		}

		public T OnUiThread<T>(Func<T> f)
		{
			if (Thread.CurrentThread == looper)
				return f();
			T result = default(T);
			Exception error = null;
			using (var done = new ManualResetEventSlim())
			{
				Enqueue(() =>
				{
					try
					{
						result = f();
					}
					catch (Exception e)
					{
						error = e;
					}
					done.Set();
				}, true);
				if (!done.Wait(TimeSpan.FromSeconds(120)))
					throw new TimeoutException("the UI thread did not answer within 120 s");
			}
			if (error != null)
				throw new InvalidOperationException("UI thread: " + error.Message, error);
			return result;
		}

		public void OnUiThread(Action a)
		{
			OnUiThread(() => { a(); return 0; });
		}

		public void Dispose()
		{
			queue.CompleteAdding();
			background.CompleteAdding();
			looper.Join(2000);
			if (Droid.Current == this)
				Droid.Current = null;
		}

		#endregion

		#region activity stack

		Activity Create(Intent intent)
		{
			var a = (Activity)Activator.CreateInstance(intent.ComponentType);
			a.Intent = intent;
			return a;
		}

		internal void StartActivity(Activity from, Intent intent, int requestCode)
		{
			if (intent.ComponentType == null)
				throw new ArgumentException("the intent names no activity");
			Post(() => Start(from, intent, requestCode));
		}

		void Start(Activity from, Intent intent, int requestCode)
		{
			var top = stack.LastOrDefault();
			var a = Create(intent);
			a.caller = from;
			a.requestCode = requestCode;
			if (top != null)
				top.DoPause();
			stack.Add(a);
			launched = true;
			a.DoCreate();
			a.DoStart();
			if (!a.finishing)
				a.DoResume();
			if (top != null && top.NoHistory && !top.finishing)
			{
				top.finishing = true;
				Remove(top);
			}
		}

		//removes a finished activity: the caller gets OnActivityResult, then what is now on top resumes
		internal void Remove(Activity a)
		{
			bool wasTop = stack.LastOrDefault() == a;
			if (!stack.Remove(a))
				return;
			a.DoPause();
			foreach (var d in Dialogs.Where(d => d.context == a || (d.context is Activity && ((Activity)d.context).Parent == a)).ToList())
				d.Hide();
			if (a.caller != null && a.requestCode >= 0 && !a.caller.destroyed)
				a.caller.DoResult(a.requestCode, a.resultCode, a.resultData);
			if (wasTop && stack.Count > 0)
				stack.Last().DoResume();
			a.DoDestroy();
		}

		void Rotate()
		{
			bool toPortrait = Config.Orientation == Orientation.Landscape;
			Config.Orientation = toPortrait ? Orientation.Portrait : Orientation.Landscape;
			ScreenWidth = toPortrait ? 800 : 1280;
			ScreenHeight = toPortrait ? 1280 : 800;
			foreach (var a in stack.ToList())
			{
				var attr = a.Attr;
				if (attr != null && (attr.ConfigurationChanges & Android.Content.PM.ConfigChanges.Orientation) != 0)
				{
					a.OnConfigurationChanged(Config);
					if (a is TabActivity)
					{
						foreach (var child in ((TabActivity)a).Children)
							child.OnConfigurationChanged(Config);
					}
					continue;
				}
				//recreated, as Android does for an activity that does not handle the change
				bool top = a == stack.Last();
				a.DoPause();
				a.DoDestroy();
				var n = Create(a.Intent);
				n.caller = a.caller;
				n.requestCode = a.requestCode;
				stack[stack.IndexOf(a)] = n;
				foreach (var other in stack.Where(o => o.caller == a))
					other.caller = n;
				n.DoCreate();
				n.DoStart();
				if (top)
					n.DoResume();
			}
			RequestLayout();
		}

		#endregion

		#region layout

		internal void FillMetrics(DisplayMetrics m)
		{
			m.Density = 1;
		}

		//a layout pass over what is on screen, then the global-layout listeners
		void Layout()
		{
			layoutRequested = false;
			var views = new List<View>();
			var top = stack.LastOrDefault();
			if (top == null)
				return;
			Measure(top.decor, 0, 0, ScreenWidth, ScreenHeight, views);
			var tabs = top as TabActivity;
			if (tabs != null && tabs.CurrentActivity != null)
				Measure(tabs.CurrentActivity.decor, 0, 0, ScreenWidth, ScreenHeight - 64, views);
			foreach (var v in views)
			{
				if (v.Observer != null)
					v.Observer.Dispatch();
			}
		}

		static void Measure(View v, int x, int y, int pw, int ph, List<View> views)
		{
			if (v.Visibility == ViewStates.Gone)
				return;
			var lp = v.LayoutParameters;
			var m = lp as ViewGroup.MarginLayoutParams;
			int ml = m == null ? 0 : m.LeftMargin, mt = m == null ? 0 : m.TopMargin, mr = m == null ? 0 : m.RightMargin, mb = m == null ? 0 : m.BottomMargin;
			int w = lp == null || lp.Width == -1 ? pw - ml - mr : lp.Width == -2 ? Math.Min(pw, 64) : lp.Width;
			int h = lp == null || lp.Height == -1 ? ph - mt - mb : lp.Height == -2 ? Math.Min(ph, 64) : lp.Height;
			var rl = lp as RelativeLayout.LayoutParams;
			v.Left = rl != null && rl.rules.ContainsKey(LayoutRules.AlignParentRight) && !rl.rules.ContainsKey(LayoutRules.AlignParentLeft) ? pw - w - mr : ml;
			v.Top = rl != null && rl.rules.ContainsKey(LayoutRules.AlignParentBottom) && !rl.rules.ContainsKey(LayoutRules.AlignParentTop) ? ph - h - mb : mt;
			v.Width = Math.Max(0, w);
			v.Height = Math.Max(0, h);
			views.Add(v);
			var g = v as ViewGroup;
			if (g != null)
			{
				foreach (var c in g.children.ToList())
					Measure(c, 0, 0, v.Width, v.Height, views);
			}
		}

		#endregion

		#region screen

		//the current screen as text (toasts and crashes since the last print included, then cleared)
		public string Screen()
		{
			if (crashed || quit)
				return Flush(new StringBuilder()).AppendLine("(app closed)").ToString();
			return OnUiThread(() => Render());
		}

		StringBuilder Flush(StringBuilder sb)
		{
			lock (log)
			{
				foreach (var line in log)
					sb.AppendLine(line);
				log.Clear();
			}
			return sb;
		}

		string Render()
		{
			var sb = new StringBuilder();
			var top = stack.LastOrDefault();
			if (top == null)
				return Flush(sb).AppendLine("(app closed)").ToString();
			sb.AppendLine("activity: " + top.Title);
			var tabs = top as TabActivity;
			if (tabs != null && tabs.TabHost != null)
			{
				var specs = tabs.TabHost.specs;
				sb.Append("tabs:");
				for (int i = 0; i < specs.Count; i++)
				{
					if (specs[i].indicator.Visibility == ViewStates.Visible)
						sb.Append(i == tabs.TabHost.CurrentTab ? string.Format(" [{0} {1}]", i, specs[i].tag) : string.Format(" {0} {1}", i, specs[i].tag));
				}
				sb.AppendLine();
				RenderActivity(top, sb);
				if (tabs.CurrentActivity != null)
				{
					sb.AppendLine("tab: " + tabs.CurrentActivity.Title);
					RenderActivity(tabs.CurrentActivity, sb);
				}
			}
			else
				RenderActivity(top, sb);
			if (Config.Orientation == Orientation.Portrait)
				sb.AppendLine("orientation: portrait");
			if ((top.Window.Attributes.Flags & WindowManagerFlags.KeepScreenOn) != 0)
				sb.AppendLine("window: keep-screen-on");
			foreach (var d in Dialogs)
				sb.AppendLine(d.Describe());
			return Flush(sb).ToString();
		}

		void RenderActivity(Activity a, StringBuilder sb)
		{
			var pa = a as PreferenceActivity;
			if (pa != null && pa.PreferenceScreen != null)
			{
				int n = 0;
				foreach (var p in pa.PreferenceScreen.All())
				{
					if (p is PreferenceGroup)
						sb.AppendLine("  -- " + p.Title + " --");
					else
						sb.AppendLine(string.Format("  {0}. {1}", n++, DescribePreference(p)));
				}
				return;
			}
			RenderTree(a.decor, sb);
		}

		static string DescribePreference(Preference p)
		{
			string summary = string.IsNullOrEmpty(p.Summary) ? "" : " (" + p.Summary + ")";
			if (p is CheckBoxPreference)
				return (((CheckBoxPreference)p).Checked ? "[x] " : "[ ] ") + p.Title + summary;
			var list = p as ListPreference;
			if (list != null)
				return p.Title + ": " + list.Entry + " [" + list.Value + "]" + summary + " {" + string.Join("|", list.GetEntryValues()) + "}";
			if (p is EditTextPreference)
				return p.Title + ": \"" + ((EditTextPreference)p).Text + "\"" + summary;
			return p.Title + summary;
		}

		void RenderTree(View v, StringBuilder sb)
		{
			if (v.Visibility != ViewStates.Visible || v is TabWidget)
				return;
			string line = Describe(v);
			if (line != null)
				sb.AppendLine("  " + line);
			var list = v as ListView;
			if (list != null)
			{
				int count = list.Adapter == null ? 0 : list.Adapter.Count;
				for (int i = 0; i < count; i++)
				{
					var parts = new List<string>();
					RowParts(list.Adapter.GetView(i, null, list), parts);
					sb.AppendLine(string.Format("    {0}. {1}", i, string.Join(" | ", parts)));
				}
			}
			else if (v is ViewGroup)
			{
				foreach (var c in ((ViewGroup)v).children.ToList())
					RenderTree(c, sb);
			}
		}

		string Describe(View v)
		{
			string name = Res.IdName(v.Id);
			string head = v.GetType().Name + (name == null ? "" : " " + name) + ":";
			var web = v as WebView;
			if (web != null)
			{
				var sb = new StringBuilder(head + " url=" + web.Url);
				if (web.Html != null)
					sb.Append(string.Format(" html ({0} chars, {1} img)", web.Html.Length, web.Html.Split(new[] { "<img" }, StringSplitOptions.None).Length - 1));
				foreach (var js in web.JavascriptCalls.Skip(Math.Max(0, web.JavascriptCalls.Count - 5)))
					sb.Append(System.Environment.NewLine + "    js: " + Short(js, 160));
				return sb.ToString();
			}
			if (v is ListView)
				return head + " " + (((ListView)v).Adapter == null ? 0 : ((ListView)v).Adapter.Count) + " rows";
			var text = v as TextView;
			if (text != null)
				return text.Text.Length == 0 && name == null ? null : head + " \"" + Short(text.Text, 200) + "\"" + (v.Enabled ? "" : " (disabled)");
			var img = v as ImageView;
			string extra = (v.background != null ? " background=" + v.background : "") + (v.animation != null ? " animating=" + v.animation.name : "");
			if (img != null)
				return head + " " + Image(img) + extra;
			if (name != null && v.HasClick || v.background != null)
				return head + extra;
			return null;
		}

		static string Image(ImageView img)
		{
			return img.bitmap != null ? "bitmap " + img.bitmap.Width + "x" + img.bitmap.Height : img.image ?? "no image";
		}

		void RowParts(View v, List<string> parts)
		{
			if (v.Visibility != ViewStates.Visible)
				return;
			string name = v.Id == Android.Resource.Id.Text1 ? null : Res.IdName(v.Id);
			if (v is TextView && ((TextView)v).Text.Length > 0)
				parts.Add((name == null ? "" : name + "=") + "\"" + Short(((TextView)v).Text, 200) + "\"");
			else if (v is ImageView && (((ImageView)v).image != null || ((ImageView)v).bitmap != null))
				parts.Add((name == null ? "" : name + "=") + Image((ImageView)v));
			if (v is ViewGroup)
			{
				foreach (var c in ((ViewGroup)v).children)
					RowParts(c, parts);
			}
		}

		static string Short(string s, int max)
		{
			s = (s ?? "").Replace("\r", "").Replace("\n", "\\n");
			return s.Length > max ? s.Substring(0, max) + "..." : s;
		}

		#endregion

		#region commands

		//runs one typed command, waits until idle, returns what it printed and the screen after it
		public string Execute(string command)
		{
			var words = (command ?? "").Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			string verb = words.Length == 0 ? "" : words[0].ToLowerInvariant();
			if (verb == "quit")
			{
				quit = true;
				return "bye" + System.Environment.NewLine;
			}
			if (verb == "screen")
				return Screen();
			if (IsFinished)
				return Screen();
			string said = null;
			double seconds;
			switch (verb)
			{
				case "wait":
					if (words.Length > 1 && double.TryParse(words[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds))
						Thread.Sleep(TimeSpan.FromSeconds(seconds));
					else if (!WaitIdle(60))
						said = "(still busy after 60 s)";
					return (said == null ? "" : said + System.Environment.NewLine) + Screen();
				case "tap":
				case "item":
				case "tab":
				case "back":
				case "dialog":
				case "rotate":
					said = OnUiThread(() =>
					{
						try
						{
							return Command(verb, words, command);
						}
						catch (Exception e)
						{
							Crash(e);
							return null;
						}
					});
					break;
				default:
					return Usage + System.Environment.NewLine;
			}
			if (!WaitIdle(60))
				said = (said == null ? "" : said + System.Environment.NewLine) + "(still busy after 60 s)";
			return (said == null ? "" : said + System.Environment.NewLine) + Screen();
		}

		string Command(string verb, string[] words, string line)
		{
			int n = 0;
			bool hasNumber = words.Length > 1 && int.TryParse(words[1], out n);
			var top = stack.LastOrDefault();
			var dialog = Dialogs.LastOrDefault();
			if (top == null)
				return "(app closed)";
			if (dialog != null && verb != "dialog" && verb != "back" && verb != "rotate")
				return "a dialog is open: use dialog yes|no";
			switch (verb)
			{
				case "dialog":
					if (dialog == null)
						return "no dialog is open";
					if (words.Length < 2 || (words[1] != "yes" && words[1] != "no"))
						return Usage;
					return dialog.Press(words[1] == "yes");
				case "back":
					if (dialog != null)
						return dialog.Press(false);
					Visible().OnBackPressed();
					return null;
				case "rotate":
					Rotate();
					return null;
				case "tab":
					var tabs = top as TabActivity;
					if (tabs == null || tabs.TabHost == null)
						return "this screen has no tabs";
					if (!hasNumber || n < 0 || n >= tabs.TabHost.specs.Count || tabs.TabHost.specs[n].indicator.Visibility != ViewStates.Visible)
						return "no tab " + (words.Length > 1 ? words[1] : "");
					tabs.TabHost.CurrentTab = n;
					return null;
				case "item":
					var pa = Visible() as PreferenceActivity;
					if (pa == null || pa.PreferenceScreen == null)
						return "this screen has no preferences";
					var p = hasNumber ? pa.PreferenceScreen.All().Where(x => !(x is PreferenceGroup)).ElementAtOrDefault(n) : null;
					if (p == null)
						return "no item " + (words.Length > 1 ? words[1] : "");
					string value = words.Length > 2 ? line.Trim().Substring(line.Trim().IndexOf(words[1]) + words[1].Length).Trim() : null;
					return Click(pa, p, value);
				case "tap":
					return words.Length < 2 ? Usage : Tap(words[1], words.Length > 2 ? words[2] : null);
			}
			return Usage;
		}

		static string Click(PreferenceActivity pa, Preference p, string value)
		{
			var check = p as CheckBoxPreference;
			if (check != null)
			{
				check.Checked = !check.Checked;
				pa.OnPreferenceTreeClick(pa.PreferenceScreen, p);
				return null;
			}
			if (value == null)
				return "item " + p.Title + " needs a value";
			pa.OnPreferenceTreeClick(pa.PreferenceScreen, p);
			var list = p as ListPreference;
			if (list != null)
			{
				int i = Array.FindIndex(list.GetEntries(), e => string.Equals(e, value, StringComparison.OrdinalIgnoreCase));
				if (!list.GetEntryValues().Contains(value) && i < 0)
					return "not one of " + string.Join("|", list.GetEntryValues());
				list.Value = list.GetEntryValues().Contains(value) ? value : list.GetEntryValues()[i];
			}
			else if (p is EditTextPreference)
				((EditTextPreference)p).Text = value;
			return null;
		}

		string Tap(string id, string rowText)
		{
			var roots = new List<View>();
			var top = stack.Last();
			if (top is TabActivity && ((TabActivity)top).CurrentActivity != null)
				roots.Add(((TabActivity)top).CurrentActivity.decor);
			roots.Add(top.decor);
			Func<View, bool> named = v => Res.IdName(v.Id) == id || (id.All(char.IsDigit) && v.Id.ToString() == id);
			View view = roots.Select(r => FindVisible(r, named)).FirstOrDefault(v => v != null);
			int row = 0;
			if (rowText != null && !int.TryParse(rowText, out row))
				return "row must be a number";
			if (rowText == null)
			{
				if (view == null)
					return "no view " + id + " on screen";
				if (!view.Enabled)
					return id + " is disabled";
				view.PerformClick();
				return null;
			}
			var list = view as ListView ?? roots.Select(r => FindVisible(r, v => v is ListView)).FirstOrDefault(v => v != null) as ListView;
			if (list == null || list.Adapter == null || row < 0 || row >= list.Adapter.Count)
				return "no row " + rowText;
			var rowView = list.Adapter.GetView(row, null, list);
			if (list == view)
			{
				list.PerformItemClick(rowView, row);
				return null;
			}
			var inner = FindVisible(rowView, named);
			if (inner == null)
				return "no view " + id + " in row " + row;
			inner.PerformClick();
			return null;
		}

		static View FindVisible(View v, Func<View, bool> match)
		{
			if (v.Visibility != ViewStates.Visible)
				return null;
			if (match(v))
				return v;
			var g = v as ViewGroup;
			return g == null ? null : g.children.Select(c => FindVisible(c, match)).FirstOrDefault(c => c != null);
		}

		#endregion
	}
}
