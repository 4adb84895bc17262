/*
 * Reads JSON text assets into row lists and merges those rows into the DataBase lists for venues,
 * markets, outlets, beers and brew info. Editor-side coroutines download remote images and write
 * them as PNG files into Resources folders. Each category uses the same order: a Parse method
 * fills a root object with JsonUtility, then a Populate method adds every row that is not already
 * present, matching on two fields. Only market rows are merged automatically, in Awake, so
 * marketData must already hold serialized rows by then. Because of ExecuteInEditMode, Awake also
 * runs in the editor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ListView;
using System.Linq;
using UnityEngine;
using System.IO;
using System.Globalization;

[ExecuteInEditMode]
public class Data : MonoBehaviour
{

	public TextAsset marketJson;
	public MarketRootObject marketData;
	public static Data instance;
	public bool saveImages;
	public bool png2resources;
	public DataBase database;

	public TextAsset json;

	public RootObject venueData;


	public TextAsset beerJson;
	public RootBeerObject beerData;

	public TextAsset outletJson;
	public RootOutletObject outletData;

	public TextAsset brewJson;
	public RootBrewObject brewInfo;

	/// <summary>
	/// Holds the search text shared by FindBeer and RemoveBeer.
	/// </summary>
	public string removeThis = string.Empty;
	#region JSON OBJECT


	#region MARKET JSON PARSE

	[Serializable]
	public class MarketRow
	{
		public string name;
		public string location;
		public string hours;
		public string phone;
		public string info;
		public string logo;
		public string lat;
		public string lon;
	}

	[Serializable]
	public class MarketRootObject
	{
		public List<MarketRow> marketRow;
	}

	public void PopulateMarketData ()
	{
		// A row counts as a duplicate when both its name and its info equal an existing market's
		// venue and bio. Existing entries are never updated.
		foreach ( MarketRow item in marketData.marketRow ) {

			bool existsAlready = false;

			foreach ( ListView.Vendors.VendorData venue in database.markets ) {

				if ( venue.bio == item.info && venue.venue == item.name ) {
					existsAlready = true;
				}

			}

			if ( !existsAlready ) {
				ListView.Vendors.VendorData v = new ListView.Vendors.VendorData ();
				v.venue = item.name;
				v.bio = item.info;
				v.location = item.location;
				v.phone = item.phone;
				// An empty lat or lon is skipped and the vendor keeps its default coordinate.
				// InvariantCulture makes "51.5" parse with a dot on any system locale. Other text
				// that is not a number throws a FormatException, which stops the merge.
				if ( item.lat != string.Empty ) {
					v.lat = float.Parse (item.lat, CultureInfo.InvariantCulture);
				}
				if ( item.lon != string.Empty ) {
					v.lon = float.Parse (item.lon, CultureInfo.InvariantCulture);
				}
				database.markets.Add (v);
			}
		}
	}

	#endregion

	/// <summary>
	/// Repeated editor loads call this again. The duplicate check keeps identical market rows from
	/// being added a second time.
	/// </summary>
	public void Awake ()
	{
		instance = this;
		PopulateMarketData ();
	}

	#region VENUE JSON PARSE   

	[Serializable]
	public class Sheet1Row
	{
		public string venue;
		public string logo;
		public string phone;
		public string location;
		public string lon;
		public string lat;
		public string bio;
	}

	[Serializable]
	public class RootObject
	{
		public List<Sheet1Row> Sheet1Row;
	}

	public void ParseMarketJson ()
	{
		// JsonUtility needs the root of the JSON to be an object whose array field is named
		// marketRow. A JSON text that is a bare top-level array will not parse.
		marketData = JsonUtility.FromJson<MarketRootObject> ( marketJson.text );
	}

	public void ParseVenueJson ()
	{
		venueData = JsonUtility.FromJson<RootObject> ( json.text );
	}

	public void DoPopulateVenueData ()
	{
		PopulateVenueData ();
	}

	public void DoVenuePNGResources ()
	{
		StartCoroutine ( VenuePng2Resources () );
	}

	public void PopulateVenueData ()
	{
		foreach ( Sheet1Row item in venueData.Sheet1Row ) {

			bool existsAlready = false;

			foreach ( ListView.Vendors.VendorData venue in database.venues ) {

				// Venues are matched on bio plus venue name, the same rule that markets use.
				if ( venue.bio == item.bio && venue.venue == item.venue ) {
					existsAlready = true;
				}

			}

			if ( !existsAlready ) {
				ListView.Vendors.VendorData v = new ListView.Vendors.VendorData ();
				v.venue = item.venue;
				v.bio = item.bio;
				v.location = item.location;
				v.phone = item.phone;
				print ( "parsin " + item.venue );
				if ( item.lat != string.Empty ) {
					v.lat = float.Parse ( item.lat, CultureInfo.InvariantCulture );
				}
				if ( item.lon != string.Empty ) {
					v.lon = float.Parse ( item.lon, CultureInfo.InvariantCulture );
				}
				database.venues.Add ( v );
			}
		}
	}

	private IEnumerator VenuePng2Resources ()
	{
		// Each logo is downloaded before the existing-asset check, so a venue that already has an
		// image still costs a request. Rows with a download error are skipped without a message.
		foreach ( Sheet1Row item in venueData.Sheet1Row ) {

			WWW picture = new WWW ( item.logo );
			yield return picture;
			if ( picture.error == null ) {
				// Resources.Load returns null when no asset has that name, and Unity's
				// object-to-bool conversion turns null into false.
				if ( !Resources.Load ( item.venue ) ) {
					print ( "getting " + item.venue );
					Texture2D texture = picture.texture;
					byte[] bytes = texture.EncodeToPNG ();
					// The texture is destroyed once its PNG bytes exist, so a long loop does not
					// keep every download in memory.
					Destroy (texture);
					// Each file is named after the venue, which is the key that Resources.Load
					// looks up above.
					File.WriteAllBytes ( Application.dataPath + "/Resources/" + item.venue + ".png", bytes );
				} else {
					print ( "already has " + item.venue );
				}
			}

		}
	}

	#endregion

	#region BEER JSON PARSE    

	[Serializable]
	public class BeersRow
	{
		public string name;
		public string image;
		public string description;
		public string brewery;
		public string brewLink;
	}

	[Serializable]
	public class RootBeerObject
	{
		public List<BeersRow> BeersRow;
	}

	public void ParseBeerJson ()
	{
		beerData = JsonUtility.FromJson<RootBeerObject> ( beerJson.text );
	}

	public void DoPopulateBeerData ()
	{
		PopulateBeerData ();
	}

	public void DoSaveBeerImages ()
	{
		StartCoroutine ( BeerPng2Resources () );
	}

	public void PopulateBeerData ()
	{
		foreach ( BeersRow item in beerData.BeersRow ) {
			bool existsAlready = false;
			print ( "checking " + item.name );
			foreach ( ListView.Beers.BeerData beerdata in database.beers ) {

				// Beers are matched on name plus description.
				if ( beerdata.name == item.name && beerdata.description == item.description ) {
					existsAlready = true;
				}

			}

			if ( !existsAlready ) {
				ListView.Beers.BeerData b = new ListView.Beers.BeerData ();
				b.name = item.name;
				b.description = item.description;
				// The image URL is stored in beerLink, the field that CheckMissingBeerImages later
				// downloads from.
				b.beerLink = item.image;
				b.brewery = item.brewery;
				b.brewLink = item.brewLink;
				database.beers.Add ( b );
			}
		}
	}

	private IEnumerator BeerPng2Resources ()
	{

		print ( "STARTING IMAGE SAVER" );
		foreach ( BeersRow item in beerData.BeersRow ) {
			// Unlike the venue loop, this checks for an existing image before downloading, so
			// beers that already have one make no request.
			if ( !Resources.Load ( item.name ) ) {
				WWW picture = new WWW ( item.image );
				yield return picture;
				if ( picture.error == null ) {
					Texture2D texture = picture.texture;
					byte[] bytes = texture.EncodeToPNG ();
					Destroy (texture);
					File.WriteAllBytes ( Application.dataPath + "/![GROWLER BEER APP]/[ART]/[BEER PHOTOS]/Resources/" + item.name + ".png", bytes );
					print ( "SAVED " + item.name );
				} else {
					print ( picture.error );
				}
			} else {
				print ( "ALREADY HAS " + item.name );
			}
		}
	}


	public void CheckMissingBeers ()
	{
		StartCoroutine ( CheckMissingBeerImages () );
	}

	public IEnumerator CheckMissingBeerImages ()
	{

		// This iterates the database rather than the parsed rows, so it runs without
		// ParseBeerJson. It relies on the beerLink values that PopulateBeerData copied in.
		foreach ( ListView.Beers.BeerData item in database.beers ) {
			if ( Resources.Load ( item.name ) ) {
			} else {
				print ( "MISSING IMAGE :" + item.name );
				WWW picture = new WWW ( item.beerLink );
				yield return picture;

				if ( picture.error == null ) {
					Texture2D texture = picture.texture;
					byte[] bytes = texture.EncodeToPNG ();
					Destroy (texture);
					File.WriteAllBytes ( Application.dataPath + "/![GROWLER BEER APP]/[ART]/[BEER PHOTOS]/Resources/" + item.name + ".png", bytes );
					print ( "SAVING " + item.name );
				}

			}
		}
	}
	#endregion

	#region OUTLET JSON PARSE 

	[Serializable]
	public class OutletsRow
	{
		public string name;
		public string logo;
		public string phone;
		public string location;
		public string lat;
		public string lon;
	}

	[Serializable]
	public class RootOutletObject
	{
		public List<OutletsRow> OutletsRow;
	}

	public void ParseOutletJson ()
	{
		outletData = JsonUtility.FromJson<RootOutletObject> ( outletJson.text );
	}

	public void DoPopulateOutletData ()
	{
		PopulateOutletData ();
	}

	public void DoSaveOutletImages ()
	{
		StartCoroutine ( OutletPng2Resources () );
	}

	public void PopulateOutletData ()
	{
		foreach ( OutletsRow item in outletData.OutletsRow ) {
			bool existsAlready = false;
			print ( "checking " + item.name );
			foreach ( ListView.Vendors.VendorData outlets in database.outlets ) {

				// Outlet rows carry no bio, so outlets are matched on name plus phone, and bio is
				// stored as empty.
				if ( outlets.venue == item.name && outlets.phone == item.phone ) {
					existsAlready = true;
				}

			}

			if ( !existsAlready ) {
				ListView.Vendors.VendorData v = new ListView.Vendors.VendorData ();
				v.venue = item.name;
				v.bio = string.Empty;
				if ( item.lat != string.Empty ) {
					v.lat = float.Parse (item.lat, CultureInfo.InvariantCulture);
				}
				if ( item.lon != string.Empty ) {
					v.lon = float.Parse (item.lon, CultureInfo.InvariantCulture);
				}
				v.location = item.location;
				v.phone = item.phone;
				database.outlets.Add ( v );
			}
		}
	}

	private IEnumerator OutletPng2Resources ()
	{

		print ( "STARTING IMAGE SAVER" );
		foreach ( OutletsRow item in outletData.OutletsRow ) {
			if ( !Resources.Load ( item.name ) ) {
				WWW picture = new WWW ( item.logo );
				yield return picture;
				if ( picture.error == null ) {
					Texture2D texture = picture.texture;
					byte[] bytes = texture.EncodeToPNG ();
					Destroy (texture);
					File.WriteAllBytes ( Application.dataPath + "/![GROWLER BEER APP]/[ART]/[OUTLETS]/Resources/" + item.name + ".png", bytes );
					print ( "SAVED " + item.name );
				} else {
					print ( picture.error );
				}
			} else {
				print ( "ALREADY HAS " + item.name );
			}
		}
	}

	public void RemoveClosedOutlets ()
	{
		// Stepping i back after RemoveAt makes the loop check the element that shifted into the
		// freed slot. For rows [A, X, X, B] with both X closed, removing index 1 gives [A, X, B],
		// and i returns to 1, so the second X is removed too. This marker is compared against the
		// lon field.
		for ( int i = 0; i < outletData.OutletsRow.Count; i++ ) {
			if ( outletData.OutletsRow [ i ].lon == "PERMANENTLY CLOSED" ) {
				outletData.OutletsRow.RemoveAt ( i );
				i--;
			}
		}
	}

	public void RemoveClosedVenues ()
	{
		// This filters only the parsed rows, not the database, so it must run before
		// PopulateVenueData to keep these venues out. The match is on bio with this exact
		// spelling.
		for ( int i = 0; i < venueData.Sheet1Row.Count; i++ ) {
			if ( venueData.Sheet1Row [ i ].bio == "PERMENANTLY CLOSED" ) {
				venueData.Sheet1Row.RemoveAt ( i );
				i--;
			}
		}

	}

	public void FixJeromesFuckup ()
	{
		// This swaps lat and lon for every venue from index 82 to the end of the list. A second
		// run swaps them back.
		for ( int i = 82; i < database.venues.Count; i++ ) {
			float old = database.venues [ i ].lat;
			database.venues [ i ].lat = database.venues [ i ].lon;
			database.venues [ i ].lon = old;
		}
	}

	public void RemoveBeer ()
	{
		for ( int i = 0; i < database.beers.Count; i++ ) {
			// Every entry whose name equals removeThis exactly is removed. A message is printed
			// for each entry that does not match.
			if ( database.beers [ i ].name == removeThis ) {
				print ( "Removed " + database.beers [ i ].name );
				database.beers.RemoveAt ( i );
				i--;
			} else {
				print ( "Cant Remove as dont exist" );
			}
		}
	}

	public void FindBeer ()
	{
		for ( int i = 0; i < database.beers.Count; i++ ) {
			// The match is a case-insensitive substring test. Each hit replaces removeThis with
			// the full name, and later entries are compared against that new name. With "ipa",
			// finding "Hazy IPA" sets removeThis to "Hazy IPA", which RemoveBeer can then match
			// exactly.
			if ( database.beers [ i ].name.ToUpper ().Contains ( removeThis.ToUpper () ) ) {
				print ( "FOUND " + database.beers [ i ].name );
				removeThis = database.beers [ i ].name;

			} else {
				print ( "NOT FOUND" );
			}
		}
	}

	public void RemoveBlankBeers ()
	{
		for ( int i = 0; i < database.beers.Count; i++ ) {
			// Removes entries whose name is null or empty, using the same step-back as the removal
			// loops above.
			if ( string.IsNullOrEmpty ( database.beers [ i ].name ) ) {
				database.beers.RemoveAt (i);
				i--;
			}
		}
	}

	#endregion

	#region BREW JSON PARSE    
	[Serializable]
	public class BrewDataRow
	{
		public string name;
		public string link;
		public string info;
	}

	[Serializable]
	public class RootBrewObject
	{
		public List<BrewDataRow> brewDataRow;
	}

	public void ParseBrewJson ()
	{
		brewInfo = JsonUtility.FromJson<RootBrewObject> ( brewJson.text );
	}

	public void PopulateBrewInfo ()
	{
		// No duplicate check is made here, so each call appends every parsed row again.
		foreach ( BrewDataRow item in brewInfo.brewDataRow ) {
			BrewInfo newbrew = new BrewInfo ();
			newbrew.name = item.name;
			newbrew.link = item.link;
			newbrew.info = item.info;

			database.brewInfo.Add ( newbrew );
		}
	}

	#endregion
	#endregion
}

public partial class BrewInfo
{
	/// <summary>
	/// Filled field by field from BrewDataRow in PopulateBrewInfo.
	/// </summary>
	public string name;
	public string info;
	public string link;	
}
