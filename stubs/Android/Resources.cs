// Stand-in for the Android platform: resources and assets (Android.Content.Res, Android.Resource) read from the
// Resources/ and Assets/ folders next to the app assembly; ids mapped to names by reflection over its Resource class.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using Android.Device;
using Android.Graphics.Drawables;
using Android.Util;

namespace Android
{
	public sealed class Resource
	{
		public sealed class Id
		{
			public const int TabContent = 0x01020011;
			public const int TabHost = 0x01020012;
			public const int Tabs = 0x01020013;
			public const int Text1 = 0x01020014;
			public const int List = 0x0102000a;
		}
	}
}

namespace Android.Content.Res
{
	public enum Orientation
	{
		Portrait = 1, Landscape = 2
	}

	[Flags]
	public enum ScreenLayout
	{
		SizeNormal = 2, SizeXlarge = 4, SizeMask = 15
	}

	public class Configuration : Java.Lang.Object
	{
		public Orientation Orientation { get; set; } = Orientation.Landscape;
		public ScreenLayout ScreenLayout { get; set; } = ScreenLayout.SizeXlarge;
	}

	public class AssetManager : Java.Lang.Object
	{
		public Stream Open(string fileName)
		{
			string path = System.IO.Path.Combine(Droid.Cur.Res.AssetDir, fileName);
			if (!File.Exists(path))
				throw new FileNotFoundException(fileName);
			return File.OpenRead(path);
		}
	}

	public class Resources : Java.Lang.Object
	{
		public class NotFoundException : Exception
		{
			public NotFoundException(string message) : base(message)
			{
			}
		}

		ResourceStore Res { get { return Droid.Cur.Res; } }

		public Configuration Configuration { get { return Droid.Cur.Config; } }

		public DisplayMetrics DisplayMetrics
		{
			get
			{
				var m = new DisplayMetrics();
				Droid.Cur.FillMetrics(m);
				return m;
			}
		}

		public string GetString(int id) { return Res.Value(id, "string", Res.strings); }
		public int GetInteger(int id) { return int.Parse(Res.Value(id, "integer", Res.integers)); }
		public Drawable GetDrawable(int id) { return new Drawable(Res.Drawable(Res.Name(id, "drawable"))); }
	}
}

namespace Android.Device
{
	//reads the app's resource tables and files
	internal sealed class ResourceStore
	{
		internal const string AndroidNs = "http://schemas.android.com/apk/res/android";
		public readonly string BaseDir, ResDir, AssetDir;
		readonly Dictionary<int, string[]> byId = new Dictionary<int, string[]>();
		readonly Dictionary<string, int> byName = new Dictionary<string, int>();
		internal readonly Dictionary<string, string> strings = new Dictionary<string, string>();
		internal readonly Dictionary<string, string> integers = new Dictionary<string, string>();
		readonly Dictionary<string, List<string>> arrays = new Dictionary<string, List<string>>();
		int nextId = 0x7f7f0000;

		public ResourceStore(Assembly app)
		{
			BaseDir = System.IO.Path.GetDirectoryName(app.Location);
			//Resources/ and Assets/ next to the app assembly (or under EFB-HD/ when the build keeps the source folders)
			ResDir = System.IO.Path.Combine(BaseDir, "Resources");
			AssetDir = System.IO.Path.Combine(BaseDir, "Assets");
			if (!Directory.Exists(ResDir) && Directory.Exists(System.IO.Path.Combine(BaseDir, "EFB-HD", "Resources")))
			{
				ResDir = System.IO.Path.Combine(BaseDir, "EFB-HD", "Resources");
				AssetDir = System.IO.Path.Combine(BaseDir, "EFB-HD", "Assets");
			}
			var resource = app.GetTypes().FirstOrDefault(t => t.Name == "Resource" && !t.IsNested);
			var kinds = new List<Type>(resource == null ? new Type[0] : resource.GetNestedTypes());
			foreach (var kind in kinds)
			{
				string k = kind.Name == "Animation" ? "anim" : kind.Name.ToLowerInvariant();
				foreach (var f in kind.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
					Register(k, f.Name, (int)f.GetValue(null));
			}
			foreach (var f in typeof(Android.Resource.Id).GetFields())
				Register("android:id", f.Name.ToLowerInvariant(), (int)f.GetValue(null));
			string values = System.IO.Path.Combine(ResDir, "values");
			if (Directory.Exists(values))
			{
				foreach (var file in Directory.GetFiles(values, "*.xml").OrderBy(f => f))
					LoadValues(XDocument.Load(file).Root);
			}
		}

		void Register(string kind, string name, int id)
		{
			byId[id] = new[] { kind, name };
			byName[kind + "/" + name] = id;
		}

		void LoadValues(XElement root)
		{
			foreach (var e in root.Elements())
			{
				string name = (string)e.Attribute("name");
				string tag = e.Name.LocalName == "item" ? (string)e.Attribute("type") : e.Name.LocalName;
				if (name == null)
					continue;
				if (tag == "string")
					strings[name] = Text(e);
				else if (tag.EndsWith("array"))
					arrays[name] = e.Elements("item").Select(Text).ToList();
				else
					integers[name] = e.Value.Trim();
			}
		}

		//Android's string rules: whitespace collapses outside quotes, quotes vanish, backslash escapes
		static string Text(XElement e)
		{
			string s = e.Value;
			var sb = new StringBuilder();
			bool quoted = false, space = false;
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					char n = s[++i];
					if (n == 'u' && i + 4 < s.Length)
					{
						sb.Append((char)Convert.ToInt32(s.Substring(i + 1, 4), 16));
						i += 4;
					}
					else
						sb.Append(n == 'n' ? '\n' : n == 't' ? '\t' : n);
					space = false;
				}
				else if (c == '"')
					quoted = !quoted;
				else if (!quoted && char.IsWhiteSpace(c))
				{
					if (!space)
						sb.Append(' ');
					space = true;
				}
				else
				{
					sb.Append(c);
					space = false;
				}
			}
			return sb.ToString().Trim(' ');
		}

		public string AppLabel(string fallback)
		{
			string label;
			return strings.TryGetValue("app_name", out label) ? label : fallback;
		}

		public string Name(int id, string kind)
		{
			string[] entry;
			if (!byId.TryGetValue(id, out entry) || (kind != null && entry[0] != kind))
				throw new Android.Content.Res.Resources.NotFoundException(string.Format("{0} resource ID #0x{1:x}", kind ?? "", id));
			return entry[1];
		}

		public string IdName(int id)
		{
			string[] entry;
			if (byId.TryGetValue(id, out entry) && (entry[0] == "id" || entry[0] == "android:id"))
				return entry[1];
			return id == -1 ? null : "#" + id;
		}

		public string Value(int id, string kind, Dictionary<string, string> table)
		{
			string name = Name(id, kind);
			string v;
			if (!table.TryGetValue(name, out v))
				throw new Android.Content.Res.Resources.NotFoundException(string.Format("{0} resource ID #0x{1:x} ({2}) has no value", kind, id, name));
			return v.StartsWith("@") ? Resolve(v) : v;
		}

		public string[] Array(string name)
		{
			List<string> items;
			if (!arrays.TryGetValue(name, out items))
				throw new Android.Content.Res.Resources.NotFoundException("array resource " + name + " has no value");
			return items.Select(Resolve).ToArray();
		}

		//the file of a resource (layout, xml, anim, drawable); layout-land / layout-port win for the orientation
		public string File(string folder, string name)
		{
			string res = ResDir;
			string orientation = Droid.Cur.Config.Orientation == Android.Content.Res.Orientation.Landscape ? "-land" : "-port";
			if (Directory.Exists(res))
			{
				foreach (string dir in new[] { folder + orientation, folder })
				{
					string d = System.IO.Path.Combine(res, dir);
					if (!Directory.Exists(d))
						continue;
					var hit = Directory.GetFiles(d).FirstOrDefault(f => System.IO.Path.GetFileNameWithoutExtension(f) == name)
						?? Directory.GetFiles(d).FirstOrDefault(f => string.Equals(System.IO.Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase));
					if (hit != null)
						return hit;
				}
			}
			throw new Android.Content.Res.Resources.NotFoundException(string.Format("{0} resource {1} has no file", folder, name));
		}

		public XElement Xml(int id, string kind, string folder)
		{
			return XDocument.Load(File(folder, Name(id, kind))).Root;
		}

		public string Drawable(string name)
		{
			File("drawable", name);
			return name;
		}

		public int Id(string reference)
		{
			int slash = reference.IndexOf('/');
			string name = reference.Substring(slash + 1);
			string kind = reference.StartsWith("@android:") ? "android:id" : "id";
			int id;
			if (kind == "android:id")
				name = name.ToLowerInvariant();
			if (!byName.TryGetValue(kind + "/" + name, out id))
				Register(kind, name, id = nextId++);
			return id;
		}

		//resolves @string/x, @array/x (joined by |), @drawable/x (checked), @integer/x, @id/x; anything else is literal
		public string Resolve(string v)
		{
			if (v == null || !v.StartsWith("@") || v.StartsWith("@+") || v.StartsWith("@android:") || !v.Contains("/"))
				return v;
			string kind = v.Substring(1, v.IndexOf('/') - 1), name = v.Substring(v.IndexOf('/') + 1);
			string r;
			switch (kind)
			{
				case "string":
					if (!strings.TryGetValue(name, out r))
						throw new Android.Content.Res.Resources.NotFoundException("string resource " + name + " has no value");
					return r;
				case "drawable":
					return Drawable(name);
				case "array":
					return string.Join("|", Array(name));
				case "id":
					return v;
				default:
					if (!integers.TryGetValue(name, out r))
						throw new Android.Content.Res.Resources.NotFoundException(kind + " resource " + name + " has no value");
					return r;
			}
		}
	}
}
