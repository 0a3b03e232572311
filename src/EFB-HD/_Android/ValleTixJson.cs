using System.IO;
using System.Json;
using Android.Content;

namespace EFBHD
{
	//reads the service urls from the valletix.json asset
	public static class ValleTixJson
	{
		public static string FetchValue(Context context, string key)
		{
			using (var streamReader = new StreamReader(context.Assets.Open(context.GetString(Resource.String.json_valletix))))
			{
				return (string)JsonValue.Parse(streamReader.ReadToEnd())[key];
			}
		}
	}
}
