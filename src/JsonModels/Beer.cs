/*
 * Serializable beer record for JSON parsing; every field, including rating and on-special, is a
 * string.
 */
using System;

namespace JsonModels
{
	[Serializable]
	public class Beer
	{
		public string id;
		public string name;
		public string brewery;
		public string description;
		public string photo;
		public string rating;
		public string optionalLink;
		public string breweryImage;
		public string onSpecial;
	}
}
