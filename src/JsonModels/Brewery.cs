/*
 * Serializable brewery record for JSON parsing, with name, location, string coordinates, bio,
 * photo and rating.
 */
using System;
namespace JsonModels
{
		
		[Serializable]
		public class Brewery
		{
				public string id;
				public string name;
				public string location;
				public string lat;
				public string lon;
				public string bio;
				public string photo;
				public string rating;
				public string optionalLink;
		}
}
