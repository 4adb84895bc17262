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
    public static DataBase instance;

    public GameObject loading;
    public Text loadingText;

    public List<BreweryData> breweries = new List<BreweryData>();
    public List<VendorData> outlets = new List<VendorData>();
    public List<VendorData> venues = new List<VendorData>();
    public List<VendorData> markets = new List<VendorData>();
    public List<BeerData> beers = new List<BeerData>();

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
        loading.SetActive(true);
        loadingText.text = "Loading Beers.";

        var php = "http://app-backend.example/get.php";
        var post = new WWWForm();
        post.AddField("table", "DasboardBeerList");
        post.AddField("name", "Beer");

        var www = new WWW(php, post);
        yield return www;

        if(www.error == null) {

            var json = JsonUtility.FromJson<JsonModels.BeerJson>(www.text.Trim());

            AppLogic.instance.Save(www.text.Trim(), "beer");

            foreach(var beer in json.Beer) {
                var newEvent = new BeerData();

                newEvent.name = beer.name;
                newEvent.description = beer.description;
                newEvent.brewery = beer.brewery;
                newEvent.brewLink = beer.breweryImage;
                newEvent.beerLink = beer.photo;

                if(!String.IsNullOrEmpty(newEvent.name)) {
                    newEvent.name = newEvent.name.Trim();
                    newEvent.description = newEvent.description.Trim();
                    newEvent.name = newEvent.name.Replace("\\n", String.Empty);

                    beers.Insert(0, newEvent);
                }
            }
        }
        else {
            if(AppLogic.instance.FileExists("beer")) {
                var beerJson = AppLogic.instance.Load("beer");

                var json = JsonUtility.FromJson<JsonModels.BeerJson>(beerJson);

                foreach(var beer in json.Beer) {
                    var newEvent = new BeerData();

                    newEvent.name = beer.name;
                    newEvent.description = beer.description;
                    newEvent.brewery = beer.brewery;
                    newEvent.brewLink = beer.breweryImage;
                    newEvent.beerLink = beer.photo;

                    if(!String.IsNullOrEmpty(newEvent.name)) {
                        newEvent.name = newEvent.name.Trim();
                        newEvent.description = newEvent.description.Trim();
                        newEvent.name = newEvent.name.Replace("\\n", String.Empty);

                        beers.Insert(0, newEvent);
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
            var newEvent = new VendorData();

            newEvent.venue = market.marketName;
            newEvent.location = market.marketAddress;
            newEvent.bio = market.marketDesc;
            
            newEvent.lat = float.Parse(market.Lats, CultureInfo.InvariantCulture);
            newEvent.lon = float.Parse(market.Long, CultureInfo.InvariantCulture);

            markets.Add(newEvent);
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
                var newEvent = new VendorData();

                newEvent.venue = outlet.name;
                newEvent.location = outlet.location;
                newEvent.bio = string.Empty;

                newEvent.lat = float.Parse(outlet.lat, CultureInfo.InvariantCulture);
                newEvent.lon = float.Parse(outlet.lon, CultureInfo.InvariantCulture);

                outlets.Insert(0,newEvent);
            }
        }
        else {
            if(AppLogic.instance.FileExists("outlets")){

                var outletJson = JsonUtility.FromJson<JsonModels.OutletJson>(AppLogic.instance.Load("outlets"));

                foreach(var outlet in outletJson.Outlet) {
                    var newEvent = new VendorData();

                    newEvent.venue = outlet.name;
                    newEvent.location = outlet.location;
                    newEvent.bio = string.Empty;

                    newEvent.lat = float.Parse(outlet.lat, CultureInfo.InvariantCulture);
                    newEvent.lon = float.Parse(outlet.lon, CultureInfo.InvariantCulture);

                    outlets.Insert(0, newEvent);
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

            venues.Clear();
            foreach(var venue in json.Venue) {
                var newEvent = new VendorData();

                newEvent.venue = venue.name;
                newEvent.location = venue.location;
                newEvent.bio = venue.bio;

                newEvent.lat = float.Parse(venue.lat, CultureInfo.InvariantCulture);
                newEvent.lon = float.Parse(venue.lon, CultureInfo.InvariantCulture);


                venues.Add(newEvent);
            }
        }else {
            if(AppLogic.instance.FileExists("venues")) {
                var venueJson = JsonUtility.FromJson<JsonModels.VenueJson>(AppLogic.instance.Load("venues"));

                venues.Clear();
                foreach(var venue in venueJson.Venue) {
                    var newEvent = new VendorData();

                    newEvent.venue = venue.name;
                    newEvent.location = venue.location;
                    newEvent.bio = venue.bio;

                    newEvent.lat = float.Parse(venue.lat, CultureInfo.InvariantCulture);
                    newEvent.lon = float.Parse(venue.lon, CultureInfo.InvariantCulture);


                    venues.Add(newEvent);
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
                var newEvent = new BreweryData();

                newEvent.name = brew.name;
                newEvent.location = brew.location;
                newEvent.info = brew.bio;

                newEvent.latF = float.Parse(brew.lat, CultureInfo.InvariantCulture);
                newEvent.lonF = float.Parse(brew.lon, CultureInfo.InvariantCulture);

                breweries.Insert(0,newEvent);
            }
        }
        else {
            if(AppLogic.instance.FileExists("brew")) {
                var json = JsonUtility.FromJson<JsonModels.BreweryJson>(AppLogic.instance.Load("brew"));

                foreach(var brew in json.Brewery) {
                    var newEvent = new BreweryData();

                    newEvent.name = brew.name;
                    newEvent.location = brew.location;
                    newEvent.info = brew.bio;

                    newEvent.latF = float.Parse(brew.lat, CultureInfo.InvariantCulture);
                    newEvent.lonF = float.Parse(brew.lon, CultureInfo.InvariantCulture);

                    breweries.Insert(0, newEvent);
                }
            }
        }

        loadingText.text = "Loading Photos";

        SanitiseGPS();

		Array.Resize(ref beerRatings, beers.Count);
		foreach(var beer in beers) {
			if(beer.brewery.Contains("Jack Black")) {
				beer.brewery = "Jack Black";
			}
		}

        loading.SetActive(false);
    }

	public void SaveRatings() {
		PlayerPrefsX.SetIntArray("beerRatings", beerRatings);
	}

	public void LoadRatings() {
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
        beers = beers.OrderBy(go => go.name).ToList();
    }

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

	Texture2D ScaleTexture(Texture2D source, int targetWidth, int targetHeight) {
        Texture2D result = new Texture2D(targetWidth, targetHeight, source.format, true);

        Color[] rpixels = result.GetPixels(0);
        float incX = 1f / targetWidth;
        float incY = 1f / targetHeight;
        for(int px = 0; px < rpixels.Length; px++) {
            rpixels[px] = source.GetPixelBilinear(incX * ((float) px % targetWidth), incY * ((float) Mathf.Floor(px/targetWidth)));
        }

        result.SetPixels(rpixels, 0);
        result.Apply();
        result.Compress(false);

        return result;
    }
}
