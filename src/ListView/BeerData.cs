/*
 * Plain serializable record of one beer's text and its two links.
 */
using System;

namespace ListView.Beers
{
	[Serializable]
	public class BeerData
	{
		public string name;
		public string description;
		public string brewery;
		public string brewLink;
		public string beerLink;
	}
}
