/*
 * Serializable wrapper holding a list of Outlet records in one field.
 */
using System;
using System.Collections.Generic;

namespace JsonModels
{
	[Serializable]
	public class OutletJson
	{
		public List<Outlet> Outlet;
	}
}
