/*
 * Serializable wrapper holding a list of Brewery records in one field.
 */
using System;
using System.Collections.Generic;

namespace JsonModels
{
	[Serializable]
	public class BreweryJson
	{
		public List<Brewery> Brewery;
	}
}
