/*
 * Serializable wrapper holding a list of Venue records in one field.
 */
using System;
using System.Collections.Generic;

namespace JsonModels
{
	[Serializable]
	public class VenueJson
	{
		public List<Venue> Venue;
	}
}
