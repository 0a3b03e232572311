// Stand-in for the Android platform: shared preferences kept in $HOME/shared_prefs/EFBHD_preferences.xml, and the
// preference screens built from Resources/xml (Android.Content, Android.Preferences).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Device;

namespace Android.Content
{
	public interface ISharedPreferences
	{
		bool Contains(string key);
		bool GetBoolean(string key, bool defValue);
		string GetString(string key, string defValue);
		ISharedPreferencesEditor Edit();
	}

	public interface ISharedPreferencesEditor
	{
		ISharedPreferencesEditor PutBoolean(string key, bool value);
		ISharedPreferencesEditor PutString(string key, string value);
		bool Commit();
	}
}

namespace Android.Device
{
	internal sealed class SharedPrefs : Java.Lang.Object, ISharedPreferences
	{
		readonly string file;
		readonly Dictionary<string, object> map = new Dictionary<string, object>();

		public SharedPrefs(string file)
		{
			this.file = file;
			if (!System.IO.File.Exists(file))
				return;
			foreach (var e in XDocument.Load(file).Root.Elements())
			{
				string name = (string)e.Attribute("name"), v = (string)e.Attribute("value");
				switch (e.Name.LocalName)
				{
					case "boolean": map[name] = v == "true"; break;
					case "int": map[name] = int.Parse(v); break;
					case "long": map[name] = long.Parse(v); break;
					case "float": map[name] = float.Parse(v, CultureInfo.InvariantCulture); break;
					default: map[name] = e.Value; break;
				}
			}
		}

		public bool Contains(string key) { lock (map) return map.ContainsKey(key); }
		public bool GetBoolean(string key, bool defValue) { return Get(key, defValue); }
		public string GetString(string key, string defValue) { return Get(key, defValue); }
		public ISharedPreferencesEditor Edit() { return new Editor(this); }

		T Get<T>(string key, T defValue)
		{
			object v;
			lock (map)
			{
				if (key == null || !map.TryGetValue(key, out v))
					return defValue;
			}
			if (!(v is T))
				throw new Java.Lang.ClassCastException(string.Format("{0} cannot be cast to {1} (preference {2})", v.GetType().Name, typeof(T).Name, key));
			return (T)v;
		}

		void Save(Dictionary<string, object> changes)
		{
			lock (map)
			{
				foreach (var c in changes)
				{
					if (c.Value == null)
						map.Remove(c.Key);
					else
						map[c.Key] = c.Value;
				}
				var root = new XElement("map");
				foreach (var kv in map.OrderBy(k => k.Key))
				{
					if (kv.Value is string)
						root.Add(new XElement("string", new XAttribute("name", kv.Key), kv.Value));
					else
					{
						string tag = kv.Value is bool ? "boolean" : kv.Value is int ? "int" : kv.Value is long ? "long" : "float";
						root.Add(new XElement(tag, new XAttribute("name", kv.Key), new XAttribute("value", Convert.ToString(kv.Value, CultureInfo.InvariantCulture).ToLowerInvariant())));
					}
				}
				Directory.CreateDirectory(Path.GetDirectoryName(file));
				new XDocument(root).Save(file);
			}
		}

		sealed class Editor : ISharedPreferencesEditor
		{
			readonly SharedPrefs prefs;
			readonly Dictionary<string, object> changes = new Dictionary<string, object>();

			public Editor(SharedPrefs prefs)
			{
				this.prefs = prefs;
			}

			public ISharedPreferencesEditor PutBoolean(string key, bool value) { changes[key] = value; return this; }
			public ISharedPreferencesEditor PutString(string key, string value) { changes[key] = value; return this; }
			public bool Commit() { prefs.Save(changes); return true; }
		}
	}
}

namespace Android.Preferences
{
	public static class PreferenceManager
	{
		public static ISharedPreferences GetDefaultSharedPreferences(Context context)
		{
			return Droid.Cur.Prefs;
		}

		public static void SetDefaultValues(Context context, int resId, bool readAgain)
		{
			Inflate(context, resId, new PreferenceScreen(context));
		}

		//builds the preferences of an xml resource into group; a preference without a stored value gets its default stored
		internal static void Inflate(Context context, int resId, PreferenceGroup group)
		{
			var res = Droid.Cur.Res;
			Build(context, res.Xml(resId, "xml", "xml"), group, res);
		}

		static void Build(Context context, XElement parent, PreferenceGroup group, ResourceStore res)
		{
			foreach (var e in parent.Elements())
			{
				Func<string, string> a = n => res.Resolve((string)e.Attribute(XName.Get(n, ResourceStore.AndroidNs)));
				string tag = e.Name.LocalName.Substring(e.Name.LocalName.LastIndexOf('.') + 1);
				Preference p;
				switch (tag)
				{
					case "PreferenceCategory": case "PreferenceScreen": p = new PreferenceCategory(context); break;
					case "CheckBoxPreference": case "SwitchPreference": p = new CheckBoxPreference(context); break;
					case "EditTextPreference": p = new EditTextPreference(context); break;
					case "ListPreference": p = new ListPreference(context) { entries = Split(a("entries")), entryValues = Split(a("entryValues")) }; break;
					default: p = new Preference(context); break;
				}
				p.Key = a("key");
				p.Title = a("title");
				p.Summary = a("summary");
				p.Init(a("defaultValue"));
				group.AddPreference(p);
				if (p is PreferenceGroup)
					Build(context, e, (PreferenceGroup)p, res);
			}
		}

		static string[] Split(string joined)
		{
			return joined == null ? new string[0] : joined.Split('|');
		}
	}

	public class Preference : Java.Lang.Object
	{
		public Preference(Context context)
		{
			Context = context;
		}

		public Context Context { get; }
		public string Key { get; set; }
		public string Title { get; set; }
		public string Summary { get; set; }

		internal ISharedPreferences Prefs { get { return Droid.Cur.Prefs; } }

		internal virtual void Init(string defaultValue)
		{
		}

		internal void Persist(Action<ISharedPreferencesEditor> put)
		{
			if (string.IsNullOrEmpty(Key))
				return;
			var editor = Prefs.Edit();
			put(editor);
			editor.Commit();
		}
	}

	public class CheckBoxPreference : Preference
	{
		bool isChecked;

		public CheckBoxPreference(Context context) : base(context)
		{
		}

		public bool Checked
		{
			get { return isChecked; }
			set { isChecked = value; Persist(e => e.PutBoolean(Key, value)); }
		}

		internal override void Init(string defaultValue)
		{
			if (Key != null && Prefs.Contains(Key))
				isChecked = Prefs.GetBoolean(Key, false);
			else if (defaultValue != null)
				Checked = defaultValue == "true";
		}
	}

	public class DialogPreference : Preference
	{
		public DialogPreference(Context context) : base(context)
		{
		}
	}

	public class EditTextPreference : DialogPreference
	{
		string text;

		public EditTextPreference(Context context) : base(context)
		{
		}

		public string Text
		{
			get { return text; }
			set { text = value; Persist(e => e.PutString(Key, value)); }
		}

		internal override void Init(string defaultValue)
		{
			if (Key != null && Prefs.Contains(Key))
				text = Prefs.GetString(Key, null);
			else if (defaultValue != null)
				Text = defaultValue;
		}
	}

	public class ListPreference : DialogPreference
	{
		internal string[] entries = new string[0], entryValues = new string[0];
		string value;

		public ListPreference(Context context) : base(context)
		{
		}

		public string[] GetEntries() { return entries; }
		public string[] GetEntryValues() { return entryValues; }

		public string Value
		{
			get { return value; }
			set { this.value = value; Persist(e => e.PutString(Key, value)); }
		}

		public string Entry
		{
			get
			{
				int i = Array.IndexOf(entryValues, value);
				return i >= 0 && i < entries.Length ? entries[i] : null;
			}
		}

		internal override void Init(string defaultValue)
		{
			if (Key != null && Prefs.Contains(Key))
				value = Prefs.GetString(Key, null);
			else if (defaultValue != null)
				Value = defaultValue;
		}
	}

	public class PreferenceGroup : Preference
	{
		internal readonly List<Preference> items = new List<Preference>();

		public PreferenceGroup(Context context) : base(context)
		{
		}

		public bool AddPreference(Preference p) { items.Add(p); return true; }

		public Preference FindPreference(string key)
		{
			foreach (var p in items)
			{
				if (p.Key == key)
					return p;
				var hit = p is PreferenceGroup ? ((PreferenceGroup)p).FindPreference(key) : null;
				if (hit != null)
					return hit;
			}
			return null;
		}

		//every preference below this group, depth first (categories included)
		internal IEnumerable<Preference> All()
		{
			foreach (var p in items)
			{
				yield return p;
				if (p is PreferenceGroup)
				{
					foreach (var q in ((PreferenceGroup)p).All())
						yield return q;
				}
			}
		}
	}

	public class PreferenceCategory : PreferenceGroup
	{
		public PreferenceCategory(Context context) : base(context)
		{
		}
	}

	public class PreferenceScreen : PreferenceGroup
	{
		public PreferenceScreen(Context context) : base(context)
		{
		}
	}

	public class PreferenceActivity : ListActivity
	{
		public PreferenceScreen PreferenceScreen { get; set; }

		public void AddPreferencesFromResource(int preferencesResId)
		{
			if (PreferenceScreen == null)
				PreferenceScreen = new PreferenceScreen(this);
			PreferenceManager.Inflate(this, preferencesResId, PreferenceScreen);
			if (ListView == null)
				throw new InvalidOperationException();
		}

		public Preference FindPreference(string key)
		{
			return PreferenceScreen == null ? null : PreferenceScreen.FindPreference(key);
		}

		public virtual bool OnPreferenceTreeClick(PreferenceScreen preferenceScreen, Preference preference)
		{
			return false;
		}
	}
}
