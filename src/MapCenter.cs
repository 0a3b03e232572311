namespace EFBHD
{
	// the latitude and longitude at the center of the map
	public static class MapCenter
	{
		/// <summary>
		/// DirectTo sends these as the center of its nearest-airport search.
		/// </summary>
		public static double Lat {get; set;}
		
		public static double Lon {get; set;}
	}
}
