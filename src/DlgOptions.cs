using System;

namespace GARVITIA
{
	/// <summary>
	/// Hidden service options dialog (OptionsStart). It is the DlgOptionsN dialog plus the colour,
	/// level and over-attenuation values that CBT hands in and reads back on Apply; those values
	/// pass through unchanged.
	/// </summary>
	public class DlgOptions : DlgOptionsN
	{
		public int[] nLev = new int[7], nR = new int[7], nG = new int[7], nB = new int[7];
		public int[] nIsoR = new int[3], nIsoG = new int[3], nIsoB = new int[3];
		public int[] nLineR = new int[4], nLineG = new int[4], nLineB = new int[4];
		public int nNL;
		public int panRoomR, panRoomG, panRoomB;
		public int panRoomGridR, panRoomGridG, panRoomGridB;
		public int ListPlaneR, ListPlaneG, ListPlaneB;
		public float OverAtt;
	}
}
