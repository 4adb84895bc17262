using System;

namespace ListView.Vendors
{
	/// <summary>
	/// A venue, outlet or market as the lists and the map show it.
	/// </summary>
	[Serializable]
	public class VendorData
	{
		public string venue;
		public string location;
		public string bio;
		public string phone;
		public float lat;
		public float lon;
	}
}
