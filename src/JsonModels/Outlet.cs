/*
 * Serializable outlet record with name, location, contact and string coordinates.
 */
using System;

namespace JsonModels
{
	[Serializable]
	public class Outlet
	{
		public string id;
		public string name;
		public string location;
		public string lat;
		public string lon;
		public string contact;
	}
}
