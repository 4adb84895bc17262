/*
 * Serializable event record for JSON parsing; the date, its year, month and day parts, the start
 * time and the coordinates are all strings.
 */
using System;

namespace JsonModels
{
		
		[Serializable]
		public class BeerEvent
		{
				public string id;
				public string name;
				public string link;
				public string year;
				public string month;
				public string day;
				public string optionalImageLink;
				public string date;
				public string startTime;
				public string info;
				public string lat;
				public string lon;
		}
}
