/*
 * Serializable market record; coordinates sit in fields named Lats and Long, both stored as
 * strings.
 */
using System;

namespace JsonModels
{
	[Serializable]
	public class Market
	{
		public string id;
		public string marketName;
		public string marketAddress;
		public string marketHours;
		public string marketNumber;
		public string marketDesc;
		public string marketLogo;
		public string Lats;
		public string Long;
	}
}
