/*
 * Serializable wrapper holding the list of BeerEvent records in one field.
 */
using System;
using System.Collections.Generic;

namespace JsonModels
{
	[Serializable]
	public class BeerEventJson
	{
		public List<BeerEvent> BeerEvent;
	}
}
