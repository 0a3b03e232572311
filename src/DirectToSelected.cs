namespace EFBHD
{
	// the direct-to destination picked in DirectTo, read by the map
	public static class DirectToSelected
	{
		// whether the direct-to line is to be cleared
		public static bool IsClearRequest {get; set;}
		
		/// <summary>
		/// These are left unchanged by a clear request.
		/// </summary>
		public static double Lat {get; set;}
		
		public static double Lon {get; set;}
		
		// the quoted name of the destination
		public static string htmlString {get; set;}
	}
}
