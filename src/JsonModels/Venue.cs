/*
 * Serializable venue record with logo, phone, location, string coordinates, rating and bio.
 */
using System;
namespace JsonModels
{
	[Serializable]
	public class Venue
	{
		public string id;
		public string name;
		public string logo;
		public string phone;
		public string location;
		public string lat;
		public string lon;
		public string rating;
		public string bio;
	}
}
