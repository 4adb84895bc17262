/*
 * Plain serializable record of one brewery, with its position as floats.
 */
using System;

namespace ListView.Breweries
{
	[Serializable]
	public class BreweryData
	{
		public string name;
		public string location;
		public string info;
		public float latF;
		public float lonF;
	}
}
