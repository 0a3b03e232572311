//Replacement for the maker's flightplan web service (one POST url, form field function=...): the plan types it knows,
//classifying a plan text, a PNG icon per plan type, and converting a plan into key=value route lines.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace EFBHD.Services
{
	internal static class FlightplanService
	{
		//a point of a route
		private sealed class Fix
		{
			public string Id;
			public double Lat;
			public double Lon;
		}

		//a plan format: key, extension, description, whether another format shares the extension, icon colour, parser
		private sealed class PlanType
		{
			public int Key;
			public string Ext;
			public string Desc;
			public int Dup;
			public byte[] Rgb;
			public Func<string, List<Fix>> Parse;
		}

		private static readonly PlanType[] Types =
		{
			new PlanType { Key = 1, Ext = "fms", Desc = "X-Plane FMS", Dup = 0, Rgb = new byte[] { 40, 90, 200 }, Parse = ParseXPlane },
			new PlanType { Key = 2, Ext = "fpl", Desc = "Garmin FPL", Dup = 0, Rgb = new byte[] { 30, 150, 60 }, Parse = ParseGarmin },
			new PlanType { Key = 3, Ext = "pln", Desc = "FS2004 PLN", Dup = 1, Rgb = new byte[] { 230, 130, 20 }, Parse = ParseFs2004 },
			new PlanType { Key = 4, Ext = "pln", Desc = "FSX PLN", Dup = 1, Rgb = new byte[] { 140, 50, 170 }, Parse = ParseFsx },
			//the key the classifier answers for none of them: the app looks its description (and icon) up like any other key;
			//no extension of its own (Dup 1 keeps a file without extension going to the cache and the classifier)
			new PlanType { Key = 0, Ext = "", Desc = "Unknown format", Dup = 1, Rgb = new byte[] { 150, 150, 150 }, Parse = plan => null }
		};

		public static Reply Answer(NameValueCollection form)
		{
			PlanType type = Types.FirstOrDefault(t => t.Key.ToString(CultureInfo.InvariantCulture) == form["plankey"]);

			switch (form["function"])
			{
				case "plantypes":
					return Reply.Text(200, "[" + string.Join(",", Types.Select(t => string.Format(CultureInfo.InvariantCulture,
						"{{\"PlanKey\":{0},\"FileExt\":\"{1}\",\"ShortDesc\":\"{2}\",\"DuplicateExt\":{3}}}", t.Key, t.Ext, t.Desc, t.Dup))) + "]", "application/json");
				case "classify":
					type = Types.FirstOrDefault(t => TryParse(t, form["plan"]) != null);
					return Reply.Text(200, type == null ? "0" : type.Key.ToString(CultureInfo.InvariantCulture));
				case "icon":
					return type == null ? Reply.Text(404, "no such plan key") : new Reply(200, "image/png", Icon(type.Rgb));
				case "convert":
					return Reply.Text(200, type == null ? string.Empty : ToRaw(TryParse(type, form["plan"])));
				default:
					return Reply.Text(400, "unknown function");
			}
		}

		//the route when the text is a plan of this type with a departure and an arrival, else null
		private static List<Fix> TryParse(PlanType type, string plan)
		{
			try
			{
				List<Fix> fixes = plan == null ? null : type.Parse(plan.Trim('\uFEFF', ' ', '\r', '\n', '\t'));
				return fixes != null && fixes.Count >= 2 && fixes.All(f => Math.Abs(f.Lat) <= 90 && Math.Abs(f.Lon) <= 180) ? fixes : null;
			}
			catch
			{
				return null;
			}
		}

		//deplat= deplon= depid= wptlatN= wptlonN= wptidN= ... arrlat= arrlon= arrid=, joined by \n (no trailing newline)
		private static string ToRaw(List<Fix> fixes)
		{
			if (fixes == null)
				return string.Empty;

			var lines = new List<string>();
			for (int i = 0; i < fixes.Count; i++)
			{
				string name = i == 0 ? "dep" : i == fixes.Count - 1 ? "arr" : "wpt";
				string n = name == "wpt" ? i.ToString(CultureInfo.InvariantCulture) : string.Empty;
				lines.Add(name + "lat" + n + "=" + fixes[i].Lat.ToString("0.######", CultureInfo.InvariantCulture));
				lines.Add(name + "lon" + n + "=" + fixes[i].Lon.ToString("0.######", CultureInfo.InvariantCulture));
				lines.Add(name + "id" + n + "=" + Regex.Replace(fixes[i].Id ?? string.Empty, "[=\r\n]", string.Empty).Trim());
			}
			return string.Join("\n", lines);
		}

		//X-Plane .fms: "I" or "A", then "3 version" or "1100 Version", then lines "type ident [via] alt lat lon"
		private static List<Fix> ParseXPlane(string plan)
		{
			string[] lines = plan.Split('\n').Select(l => l.Trim()).ToArray();
			if (lines.Length < 3 || (lines[0] != "I" && lines[0] != "A") || lines[1].IndexOf("version", StringComparison.OrdinalIgnoreCase) < 0)
				return null;

			var fixes = new List<Fix>();
			foreach (string line in lines.Skip(2))
			{
				string[] t = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				int kind;
				if (t.Length >= 5 && int.TryParse(t[0], out kind))
					fixes.Add(new Fix { Id = t[1], Lat = Number(t[t.Length - 2]), Lon = Number(t[t.Length - 1]) });
			}
			return fixes;
		}

		//Garmin .fpl (XML flight-plan): waypoint-table with lat/lon, route of route-points naming them (the table order without a route)
		private static List<Fix> ParseGarmin(string plan)
		{
			XElement root = XDocument.Parse(plan).Root;
			if (root.Name.LocalName != "flight-plan")
				return null;

			XNamespace ns = root.Name.Namespace;
			var table = root.Element(ns + "waypoint-table").Elements(ns + "waypoint")
				.Select(w => new { Type = (string)w.Element(ns + "type"), Fix = new Fix { Id = (string)w.Element(ns + "identifier"), Lat = Number((string)w.Element(ns + "lat")), Lon = Number((string)w.Element(ns + "lon")) } })
				.ToList();
			var route = root.Element(ns + "route");
			if (route == null || !route.Elements(ns + "route-point").Any())
				return table.Select(w => w.Fix).ToList();

			return route.Elements(ns + "route-point")
				.Select(p => table.First(w => w.Fix.Id == (string)p.Element(ns + "waypoint-identifier")
					&& (p.Element(ns + "waypoint-type") == null || w.Type == (string)p.Element(ns + "waypoint-type"))).Fix)
				.ToList();
		}

		//FS2002/FS2004 .pln (text): [flightplan] section, waypoint.N=REGION, IDENT, , IDENT, A, N47* 26.94', W122* 18.54', +000433.00,
		private static List<Fix> ParseFs2004(string plan)
		{
			if (!plan.StartsWith("[flightplan]", StringComparison.OrdinalIgnoreCase))
				return null;

			var values = plan.Split('\n').Select(l => l.Trim()).Where(l => l.Contains('='))
				.Select(l => new { Key = l.Substring(0, l.IndexOf('=')).Trim().ToLowerInvariant(), Value = l.Substring(l.IndexOf('=') + 1) })
				.ToList();
			var lines = values.Where(v => v.Key.StartsWith("waypoint."))
				.OrderBy(v => int.Parse(v.Key.Substring(9), CultureInfo.InvariantCulture)).Select(v => v.Value).ToList();

			var fixes = new List<Fix>();
			foreach (string line in lines)
			{
				string[] f = line.Split(',').Select(s => s.Trim()).ToArray();
				int at = Array.FindIndex(f, s => Regex.IsMatch(s, "^[NS]\\d"));
				if (at < 1 || at + 1 >= f.Length)
					return null;
				//the ident is the field before the type letter (departure_id= lines start with it)
				string id = at >= 2 && f[at - 2].Length > 0 ? f[at - 2] : f.First(s => s.Length > 0);
				fixes.Add(new Fix { Id = id, Lat = Angle(f[at]), Lon = Angle(f[at + 1]) });
			}
			return fixes;
		}

		//FSX .pln (XML SimBase.Document): FlightPlan.FlightPlan with ATCWaypoint id=.. WorldPosition N47° 26' 56.40",W122° 18' 33.48",+000433.00
		private static List<Fix> ParseFsx(string plan)
		{
			XElement root = XDocument.Parse(plan).Root;
			XElement fp = root.Name.LocalName == "SimBase.Document" ? root.Element("FlightPlan.FlightPlan") : null;
			if (fp == null)
				return null;

			var fixes = new List<Fix>();
			foreach (XElement w in fp.Elements("ATCWaypoint"))
			{
				string[] p = ((string)w.Element("WorldPosition")).Split(',');
				fixes.Add(new Fix { Id = (string)w.Attribute("id"), Lat = Angle(p[0]), Lon = Angle(p[1]) });
			}
			return fixes;
		}

		//N47* 26.94' or N47° 26' 56.40" or W122 18.54 (degrees, minutes, optional seconds) -> signed degrees
		private static double Angle(string s)
		{
			Match m = Regex.Match(s.Trim(), "^([NSEW])\\s*(\\d+(?:\\.\\d+)?)[^\\d.]+(\\d+(?:\\.\\d+)?)[^\\d.]*(\\d+(?:\\.\\d+)?)?");
			if (!m.Success)
				throw new FormatException("not a position: " + s);

			double d = Number(m.Groups[2].Value) + Number(m.Groups[3].Value) / 60 + (m.Groups[4].Success ? Number(m.Groups[4].Value) / 3600 : 0);
			return m.Groups[1].Value == "S" || m.Groups[1].Value == "W" ? -d : d;
		}

		private static double Number(string s)
		{
			return double.Parse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
		}

		//a 16x16 PNG in the plan type's colour with a dark border (PNG written by hand: IHDR, zlib IDAT, IEND)
		private static byte[] Icon(byte[] rgb)
		{
			const int size = 16;
			var pixels = new MemoryStream();
			for (int y = 0; y < size; y++)
			{
				pixels.WriteByte(0);
				for (int x = 0; x < size; x++)
				{
					bool edge = x == 0 || y == 0 || x == size - 1 || y == size - 1;
					foreach (byte c in rgb)
						pixels.WriteByte(edge ? (byte)(c / 3) : c);
				}
			}

			var idat = new MemoryStream();
			using (var zlib = new ZLibStream(idat, CompressionLevel.Optimal, true))
				pixels.WriteTo(zlib);

			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			Chunk(png, "IHDR", new byte[] { 0, 0, 0, size, 0, 0, 0, size, 8, 2, 0, 0, 0 });
			Chunk(png, "IDAT", idat.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		private static void Chunk(Stream png, string type, byte[] data)
		{
			byte[] body = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
			var number = new byte[4];
			BinaryPrimitives.WriteUInt32BigEndian(number, (uint)data.Length);
			png.Write(number);
			png.Write(body);
			BinaryPrimitives.WriteUInt32BigEndian(number, Crc32(body));
			png.Write(number);
		}

		private static uint Crc32(byte[] data)
		{
			uint crc = 0xFFFFFFFF;
			foreach (byte b in data)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++)
					crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			return ~crc;
		}
	}
}
