namespace EFBHD
{
	//one sample of the simulator's aircraft state
	public class SimVars
	{
		public double Lat { get; set; }
		public double Lon { get; set; }
		public int AltMeters { get; set; }
		public int HdgTrue { get; set; }
		public int HdgMag { get; set; }
		public int IAS { get; set; }
		public int GS { get; set; }
		public int VS { get; set; }
	}
}
