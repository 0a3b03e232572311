//Replacement for the maker's nearest-airports web service (direct-to): the airports of airports.csv nearest a point,
//with great-circle distance and initial true bearing, as {"NearestAirports":[...]} in the fields LoadNearestAirportsTask1 reads.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace EFBHD.Services
{
	internal static class NearestAirports
	{
		private const int MaxAnswers = 20;
		private const double EarthRadiusNM = 3440.065;

		//the airport_type values; the JSON "type" is the index + 1
		private static readonly string[] Kinds = { "Land Airport", "Seaplane Base", "Heliport" };

		private sealed class Airport
		{
			public int Id;
			public string Icao;
			public string Name;
			public int Kind;
			public double Lat;
			public double Lon;
			public int Elevation;
			public string Tower;
		}

		private static readonly Lazy<List<Airport>> airports = new Lazy<List<Airport>>(Load);

		//GET /nearest?lat&lon&land&sea&heli (flags 1 = include) -> nearest first, at most MaxAnswers
		public static Reply Answer(NameValueCollection query)
		{
			double lat, lon;
			if (!TryParse(query["lat"], out lat) || !TryParse(query["lon"], out lon))
				return Reply.Text(400, "lat and lon are required");

			bool[] include = { query["land"] == "1", query["sea"] == "1", query["heli"] == "1" };
			var found = airports.Value
				.Where(a => include[a.Kind])
				.Select(a => new { Airport = a, Distance = Distance(lat, lon, a.Lat, a.Lon), Bearing = Bearing(lat, lon, a.Lat, a.Lon) })
				.OrderBy(a => a.Distance)
				.Take(MaxAnswers)
				.ToList();

			//compact, numbers invariant; JSON types as LoadNearestAirportsTask1 casts them
			var answer = new
			{
				NearestAirports = found.Select(f => new
				{
					id = f.Airport.Id,
					icao = f.Airport.Icao,
					airport_name = f.Airport.Name,
					airport_type = Kinds[f.Airport.Kind],
					lat = f.Airport.Lat,
					lon = f.Airport.Lon,
					type = f.Airport.Kind + 1,
					elevation = f.Airport.Elevation,
					control_tower = f.Airport.Tower,
					distanceNM = Math.Round(f.Distance, 1),
					bearingDEG = Math.Round(f.Bearing, 1) % 360
				})
			};
			return Reply.Text(200, JsonSerializer.Serialize(answer, new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }), "application/json");
		}

		//great-circle distance in NM (haversine)
		private static double Distance(double lat1, double lon1, double lat2, double lon2)
		{
			double dLat = Radians(lat2 - lat1), dLon = Radians(lon2 - lon1);
			double a = Math.Pow(Math.Sin(dLat / 2), 2) + Math.Cos(Radians(lat1)) * Math.Cos(Radians(lat2)) * Math.Pow(Math.Sin(dLon / 2), 2);
			return 2 * EarthRadiusNM * Math.Asin(Math.Min(1, Math.Sqrt(a)));
		}

		//initial true bearing in degrees, 0 <= b < 360
		private static double Bearing(double lat1, double lon1, double lat2, double lon2)
		{
			double p1 = Radians(lat1), p2 = Radians(lat2), dLon = Radians(lon2 - lon1);
			double y = Math.Sin(dLon) * Math.Cos(p2);
			double x = Math.Cos(p1) * Math.Sin(p2) - Math.Sin(p1) * Math.Cos(p2) * Math.Cos(dLon);
			return (Math.Atan2(y, x) * 180 / Math.PI + 360) % 360;
		}

		private static double Radians(double degrees)
		{
			return degrees * Math.PI / 180;
		}

		//a number as a web service reads its query: decimal point only
		private static bool TryParse(string s, out double d)
		{
			return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
		}

		//airports.csv (embedded): icao,name,type,lat,lon,elevation,tower; '#' lines are comments
		private static List<Airport> Load()
		{
			var list = new List<Airport>();
			using (var reader = new StreamReader(typeof(NearestAirports).Assembly.GetManifestResourceStream("airports.csv")))
			{
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					if (line.Trim().Length == 0 || line.StartsWith("#"))
						continue;

					string[] f = line.Split(',');
					list.Add(new Airport
					{
						Id = list.Count + 1,
						Icao = f[0],
						Name = f[1],
						Kind = Array.IndexOf(Kinds, f[2]),
						Lat = double.Parse(f[3], CultureInfo.InvariantCulture),
						Lon = double.Parse(f[4], CultureInfo.InvariantCulture),
						Elevation = int.Parse(f[5], CultureInfo.InvariantCulture),
						Tower = f[6]
					});
				}
			}
			return list;
		}
	}
}
