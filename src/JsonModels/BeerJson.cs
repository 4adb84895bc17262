/*
 * Serializable wrapper holding a list of Beer records in one field.
 */
using System;
using System.Collections.Generic;

namespace JsonModels
{
	[Serializable]
	public class BeerJson
	{
		public List<Beer> Beer;
	}
}
