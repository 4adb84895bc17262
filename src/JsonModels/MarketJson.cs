/*
 * Serializable wrapper whose Market list starts empty rather than null.
 */
using System;
using System.Collections.Generic;

namespace JsonModels
{
	[Serializable]
	public class MarketJson
	{
		public List<Market> Market = new List<Market>();
	}
}
