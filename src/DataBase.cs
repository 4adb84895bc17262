/*
 * Loads the app's beer, market, outlet, venue and brewery lists from a backend endpoint at startup
 * and keeps them in a scene-wide singleton. Awake publishes the instance and starts SyncData,
 * which posts one form per table in a fixed order, parses each JSON reply into the public lists,
 * and caches the raw reply through AppLogic. When a request fails, SyncData falls back to the
 * cached copy if one exists. After all tables are loaded, coordinates are normalised, the ratings
 * array is resized to the beer count and the loading panel is hidden. Ratings are persisted
 * separately through PlayerPrefs and pushed to BeerList by index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ListView.Beers;
using ListView.Breweries;
using ListView.Vendors;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public partial class BrewInfo {
    public Text brewName;
    public Text brewDescription;
}

public class DataBase : MonoBehaviour {
    /// <summary>
    /// Assigned in Awake, so it stays null for any caller that runs before this object wakes.
    /// </summary>
    public static DataBase instance;

    public GameObject loading;
    public Text loadingText;

    public List<BreweryData> breweries = new List<BreweryData>();
    public List<VendorData> outlets = new List<VendorData>();
    public List<VendorData> venues = new List<VendorData>();
    public List<VendorData> markets = new List<VendorData>();
    /// <summary>
    /// Each parsed beer is inserted at index 0, so beers end up in reverse feed order after any
    /// entries already in the list.
    /// </summary>
    public List<BeerData> beers = new List<BeerData>();

	/// <summary>
	/// One rating per beer, tied to beers by position only. Array.Resize at the end of SyncData
	/// keeps existing values and fills new slots with zero, so growing from 0 to 12 entries gives
	/// twelve zeros.
	/// </summary>
	public int[] beerRatings;

    public List<BrewInfo> brewInfo;

    public void Awake() {
        instance = this;

		beerRatings = new int[beers.Count];
        StartCoroutine(SyncData());
        loading.SetActive(true);
        loadingText.text = "Loading Beers.";
    }

    private IEnumerator SyncData() {
        //BEERS
        yield return null;
        // The coroutine waits one frame before its first request.
        loading.SetActive(true);
        loadingText.text = "Loading Beers.";

        var php = "http://app-backend.example/get.php";
        var post = new WWWForm();
        post.AddField("table", "DasboardBeerList");
        post.AddField("name", "Beer");

        // Yielding on WWW suspends the coroutine until the POST completes or fails, so the tables
        // are fetched strictly one after another.
        var www = new WWW(php, post);
        yield return www;

        // On success the trimmed reply is parsed and also saved under "beer" for offline starts.
        // On failure only the cached copy is used, and with no cache the list is left as it was.
        if(www.error == null) {

            var json = JsonUtility.FromJson<JsonModels.BeerJson>(www.text.Trim());

            AppLogic.instance.Save(www.text.Trim(), "beer");

            foreach(var beer in json.Beer) {
                var newBeer = new BeerData();

                newBeer.name = beer.name;
                newBeer.description = beer.description;
                newBeer.brewery = beer.brewery;
                newBeer.brewLink = beer.breweryImage;
                newBeer.beerLink = beer.photo;

                // Entries with a null or empty name are dropped. "\\n" is a backslash followed by
                // n, not a newline, so a name whose text reads Pale\nAle becomes PaleAle.
                if(!String.IsNullOrEmpty(newBeer.name)) {
                    newBeer.name = newBeer.name.Trim();
                    newBeer.description = newBeer.description.Trim();
                    newBeer.name = newBeer.name.Replace("\\n", String.Empty);

                    beers.Insert(0, newBeer);
                }
            }
        }
        else {
            if(AppLogic.instance.FileExists("beer")) {
                var beerJson = AppLogic.instance.Load("beer");

                var json = JsonUtility.FromJson<JsonModels.BeerJson>(beerJson);

                foreach(var beer in json.Beer) {
                    var newBeer = new BeerData();

                    newBeer.name = beer.name;
                    newBeer.description = beer.description;
                    newBeer.brewery = beer.brewery;
                    newBeer.brewLink = beer.breweryImage;
                    newBeer.beerLink = beer.photo;

                    if(!String.IsNullOrEmpty(newBeer.name)) {
                        newBeer.name = newBeer.name.Trim();
                        newBeer.description = newBeer.description.Trim();
                        newBeer.name = newBeer.name.Replace("\\n", String.Empty);

                        beers.Insert(0, newBeer);
                    }
                }

            }
        }

        //MARKETS
        markets.Clear();

        loadingText.text = "Loading Markets.";
        php = "http://app-backend.example/get.php";
        post = new WWWForm();
        post.AddField("table", "MarketList");
        post.AddField("name", "Market");

        www = new WWW(php, post);
        yield return www;

        // Starts as an empty model so the loop below reads whichever source succeeded. Markets
        // were cleared above, so this list is rebuilt rather than extended.
        JsonModels.MarketJson marketJson = new JsonModels.MarketJson();

        if(www.error == null) {

            marketJson = JsonUtility.FromJson <JsonModels.MarketJson>(www.text.Trim());
            
            AppLogic.instance.Save(www.text.Trim(), "markets");

        }else {
            if(AppLogic.instance.FileExists("markets")) {
                var json = AppLogic.instance.Load("markets");
                marketJson = JsonUtility.FromJson<JsonModels.MarketJson>(json);
            }
        }

        foreach(var market in marketJson.Market) {
            var newMarket = new VendorData();

            newMarket.venue = market.marketName;
            newMarket.location = market.marketAddress;
            newMarket.bio = market.marketDesc;
            
            // Parsing uses the invariant culture, so a dot is the decimal separator on every
            // device locale and "-37.81" gives -37.81f. A malformed string throws, which ends the
            // coroutine before the loading panel is hidden.
            newMarket.lat = float.Parse(market.Lats, CultureInfo.InvariantCulture);
            newMarket.lon = float.Parse(market.Long, CultureInfo.InvariantCulture);

            markets.Add(newMarket);
        }

        //OUTLET
        loadingText.text = "Loading Outlets.";
        php = "http://app-backend.example/get.php";
        post = new WWWForm();
        post.AddField("table", "tops");
        post.AddField("name", "Outlet");

        www = new WWW(php, post);
        yield return www;

        if(www.error == null) {

            var json = JsonUtility.FromJson<JsonModels.OutletJson>(www.text.Trim());
            AppLogic.instance.Save(www.text.Trim(), "outlets");


            foreach(var outlet in json.Outlet) {
                var newOutlet = new VendorData();

                newOutlet.venue = outlet.name;
                newOutlet.location = outlet.location;
                newOutlet.bio = string.Empty;

                newOutlet.lat = float.Parse(outlet.lat, CultureInfo.InvariantCulture);
                newOutlet.lon = float.Parse(outlet.lon, CultureInfo.InvariantCulture);

                // The outlets list is not cleared first, so new entries go in front of whatever it
                // already holds.
                outlets.Insert(0,newOutlet);
            }
        }
        else {
            if(AppLogic.instance.FileExists("outlets")){

                var outletJson = JsonUtility.FromJson<JsonModels.OutletJson>(AppLogic.instance.Load("outlets"));

                foreach(var outlet in outletJson.Outlet) {
                    var newOutlet = new VendorData();

                    newOutlet.venue = outlet.name;
                    newOutlet.location = outlet.location;
                    newOutlet.bio = string.Empty;

                    newOutlet.lat = float.Parse(outlet.lat, CultureInfo.InvariantCulture);
                    newOutlet.lon = float.Parse(outlet.lon, CultureInfo.InvariantCulture);

                    outlets.Insert(0, newOutlet);
                }
            }
        }

        loadingText.text = "Loading Venues.";
        //VENUES
        php = "http://app-backend.example/get.php";
        post = new WWWForm();
        post.AddField("table", "VenueList");
        post.AddField("name", "Venue");

        www = new WWW(php, post);
        yield return www;
        if(www.error == null) {

            var json = JsonUtility.FromJson<JsonModels.VenueJson>(www.text.Trim());
            AppLogic.instance.Save(www.text.Trim(), "venues");

            // Clearing happens only once a reply has parsed, so a failed request with no cache
            // keeps the previous venues.
            venues.Clear();
            foreach(var venue in json.Venue) {
                var newVenue = new VendorData();

                newVenue.venue = venue.name;
                newVenue.location = venue.location;
                newVenue.bio = venue.bio;

                newVenue.lat = float.Parse(venue.lat, CultureInfo.InvariantCulture);
                newVenue.lon = float.Parse(venue.lon, CultureInfo.InvariantCulture);


                venues.Add(newVenue);
            }
        }else {
            if(AppLogic.instance.FileExists("venues")) {
                var venueJson = JsonUtility.FromJson<JsonModels.VenueJson>(AppLogic.instance.Load("venues"));

                venues.Clear();
                foreach(var venue in venueJson.Venue) {
                    var newVenue = new VendorData();

                    newVenue.venue = venue.name;
                    newVenue.location = venue.location;
                    newVenue.bio = venue.bio;

                    newVenue.lat = float.Parse(venue.lat, CultureInfo.InvariantCulture);
                    newVenue.lon = float.Parse(venue.lon, CultureInfo.InvariantCulture);


                    venues.Add(newVenue);
                }
            }
        }


        loadingText.text = "Loading Breweries.";
        //BREWERIES
        php = "http://app-backend.example/get.php";
        post = new WWWForm();
        post.AddField("table", "BreweryList");
        post.AddField("name", "Brewery");

        www = new WWW(php, post);
        yield return www;

        if(www.error == null) {

            var json = JsonUtility.FromJson<JsonModels.BreweryJson>(www.text.Trim());

            AppLogic.instance.Save(www.text.Trim(), "brew");

            foreach(var brew in json.Brewery) {
                var newBrewery = new BreweryData();

                newBrewery.name = brew.name;
                newBrewery.location = brew.location;
                newBrewery.info = brew.bio;

                // Breweries keep coordinates in latF/lonF and are not passed through SanitiseGPS.
                newBrewery.latF = float.Parse(brew.lat, CultureInfo.InvariantCulture);
                newBrewery.lonF = float.Parse(brew.lon, CultureInfo.InvariantCulture);

                breweries.Insert(0,newBrewery);
            }
        }
        else {
            if(AppLogic.instance.FileExists("brew")) {
                var json = JsonUtility.FromJson<JsonModels.BreweryJson>(AppLogic.instance.Load("brew"));

                foreach(var brew in json.Brewery) {
                    var newBrewery = new BreweryData();

                    newBrewery.name = brew.name;
                    newBrewery.location = brew.location;
                    newBrewery.info = brew.bio;

                    newBrewery.latF = float.Parse(brew.lat, CultureInfo.InvariantCulture);
                    newBrewery.lonF = float.Parse(brew.lon, CultureInfo.InvariantCulture);

                    breweries.Insert(0, newBrewery);
                }
            }
        }

        loadingText.text = "Loading Photos";

        SanitiseGPS();

		Array.Resize(ref beerRatings, beers.Count);
		// A brewery name containing the given text is shortened to exactly that text, so names
		// that differ around it compare equal afterwards.
		foreach(var beer in beers) {
			if(beer.brewery.Contains("Jack Black")) {
				beer.brewery = "Jack Black";
			}
		}

        loading.SetActive(false);
    }

	public void SaveRatings() {
		// Writes the whole array under a single PlayerPrefs key.
		PlayerPrefsX.SetIntArray("beerRatings", beerRatings);
	}

	public void LoadRatings() {
		// SavedRatings is a flag. The first call stores the current array and sets the flag. Later
		// calls read the stored array back and pass each value to BeerList with its index, so the
		// stored length, not beers.Count, decides how many are applied.
		if(!PlayerPrefs.HasKey("SavedRatings")) {
			SaveRatings();
			PlayerPrefs.SetInt("SavedRatings", 1);
		}
		else {
			beerRatings = PlayerPrefsX.GetIntArray("beerRatings");

			for(int i = 0; i < beerRatings.Length; i++) {
				BeerList.instance.SetRating(beerRatings[i], i);
			}
		}
	}

    public void SortBeers() {
        // Builds a new list ordered by name. beerRatings is left in its previous order, and
        // ratings follow positions.
        beers = beers.OrderBy(go => go.name).ToList();
    }

    /// <summary>
    /// Swaps lat and lon for any venue, outlet or market whose latitude is positive. For example,
    /// lat 144.96, lon -37.81 becomes lat -37.81, lon 144.96. Latitudes of zero or below are left
    /// unchanged.
    /// </summary>
    private void SanitiseGPS() {
        foreach(var v in venues) {
            if(v.lat > 0) {
                var temp = v.lon;
                v.lon = v.lat;
                v.lat = temp;
            }
        }

        foreach(var o in outlets) {
            if(o.lat > 0) {
                var temp = o.lon;
                o.lon = o.lat;
                o.lat = temp;
            }
        }

        foreach(var m in markets) {
            if(m.lat > 0) {
                var temp = m.lon;
                m.lon = m.lat;
                m.lat = temp;
            }
        }
    }

	/// <summary>
	/// Resamples source bilinearly to the target size. GetPixels(0) yields targetWidth*targetHeight
	/// colours row by row, so index px maps to column px % targetWidth and row px / targetWidth,
	/// scaled into 0..1. For a 4x2 target, px 5 gives column 1, row 1, sampled at (0.25, 0.5).
	/// Apply rebuilds the mip chain from level 0, and compression uses normal rather than high
	/// quality.
	/// </summary>
	Texture2D ScaleTexture(Texture2D source, int targetWidth, int targetHeight) {
        Texture2D result = new Texture2D(targetWidth, targetHeight, source.format, true);

        Color[] rpixels = result.GetPixels(0);
        float incX = 1f / targetWidth;
        float incY = 1f / targetHeight;
        for(int px = 0; px < rpixels.Length; px++) {
            rpixels[px] = source.GetPixelBilinear(incX * (px % targetWidth), incY * Mathf.Floor(px/targetWidth));
        }

        result.SetPixels(rpixels, 0);
        result.Apply();
        result.Compress(false);

        return result;
    }
}
