/*
 * Feeds five JSON sheets from the test output folder into the Data component and checks how its
 * import, cleanup and logo saving change DataBase and the disk. LoadSheets loads each file into
 * its matching Data field, then taps the parse methods in the same order, so later Populate and
 * Remove calls work on parsed rows.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using ListView.Vendors;
using StbImageWriteSharp;
using UnityEngine;
using Xunit;

public class SheetTests : AppTest
{
	Data LoadSheets()
	{
		foreach (var (field, sheet) in new[] { ("marketJson", "markets"), ("json", "venues"), ("beerJson", "beers"), ("outletJson", "outlets"), ("brewJson", "breweries") })
			host.Do($"load Data.{field} {Path.Combine(AppContext.BaseDirectory, "sheets", sheet + ".json")}");
		foreach (var parse in new[] { "ParseMarketJson", "ParseVenueJson", "ParseBeerJson", "ParseOutletJson", "ParseBrewJson" })
			host.Do("tap Data." + parse);
		return host.Get<Data>();
	}

	[Fact]
	public void ImportAddsEachMissingRowOnce()
	{
		// German culture uses a comma as the decimal separator, so the coordinate asserts below
		// check that parsing ignores the current culture.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		var data = LoadSheets();
		var database = host.Get<DataBase>();
		data.Awake();
		Assert.Equal(new[] { "Neighbourgoods Market", "Fourways Farmers Market" }, database.markets.Select(m => m.venue));

		data.RemoveClosedOutlets();
		data.PopulateVenueData();
		data.PopulateBeerData();
		data.PopulateOutletData();
		data.PopulateBrewInfo();
		// PopulateBrewInfo runs twice, and the brew names below show that the second run appends
		// the same two rows again.
		data.DoPopulateVenueData();
		data.DoPopulateBeerData();
		data.DoPopulateOutletData();
		data.PopulateBrewInfo();

		Assert.Equal(new[] { "Bar One", "Beerhouse", "Old Tap Room", "Keg and Anchor", "Mad Giant" }, database.venues.Select(v => v.venue));
		Assert.Equal(0f, database.venues[2].lat);
		// Beers with empty names are still present at this point.
		Assert.Equal(new[] { "Amber Weiss", "Jozi Pale Ale", "Zulu Lager", "", "" }, database.beers.Select(b => b.name));
		Assert.Equal(new[] { "Norman Goodfellows", "Tops at Spar Rosebank", "Tops at Spar Rosebank", "Craft Cellar" }, database.outlets.Select(o => o.venue));
		Assert.Equal(27.9936f, database.outlets[3].lon);
		Assert.Equal(new[] { "Devil's Peak", "Soweto Brewers", "Devil's Peak", "Soweto Brewers" }, database.brewInfo.Select(b => b.name));
	}

	[Fact]
	public void CleanUpRemovesClosedAndBlankRowsAndTheChosenBeer()
	{
		var data = LoadSheets();
		var database = host.Get<DataBase>();
		data.RemoveClosedOutlets();
		data.RemoveClosedVenues();
		Assert.Equal(new[] { "Tops at Spar Rosebank", "Craft Cellar" }, data.outletData.OutletsRow.Select(o => o.name));
		Assert.Equal(new[] { "Bar One", "Mad Giant" }, data.venueData.Sheet1Row.Select(v => v.venue));

		data.PopulateBeerData();
		data.RemoveBlankBeers();
		// FindBeer turns the partial lower-case text into the full beer name, which RemoveBeer
		// then deletes.
		host.Do("type Data.removeThis zulu");
		host.Do("tap Data.FindBeer");
		Assert.Equal("Zulu Lager", data.removeThis);
		data.RemoveBeer();
		Assert.Equal(new[] { "Amber Weiss", "Jozi Pale Ale" }, database.beers.Select(b => b.name));

		for (int i = 0; i < 82; i++) database.venues.Add(new VendorData { lat = -26, lon = 28 });
		// The coordinate fix leaves index 81 as it is and swaps lat and lon at index 82.
		data.FixJeromesFuckup();
		Assert.Equal((-26f, 28f), (database.venues[81].lat, database.venues[81].lon));
		Assert.Equal((28f, -26f), (database.venues[82].lat, database.venues[82].lon));
	}

	[Fact]
	public void OutletLogosAreSavedAsPngOnce()
	{
		var logo = Path.GetFullPath("logo.jpg");
		using (var file = File.Create(logo))
			new ImageWriter().WriteJpg(new byte[] { 200, 30, 30, 30, 200, 30, 30, 30, 200, 200, 200, 30 }, 2, 2, ColorComponents.RedGreenBlue, file, 90);
		var data = host.Get<Data>();
		// The second row points at a missing file, so one load fails and gets logged.
		data.outletJson = new TextAsset("{\"OutletsRow\": [{\"name\": \"Craft Cellar\", \"logo\": \"file://" + logo + "\"}, {\"name\": \"Gone\", \"logo\": \"file:///nowhere/gone.jpg\"}]}");
		data.ParseOutletJson();

		data.DoSaveOutletImages();
		Frames(() => output.ToString().Contains("gone.jpg"));
		var saved = Application.dataPath + "/![GROWLER BEER APP]/[ART]/[OUTLETS]/Resources/";
		// A PNG starts with byte 0x89 followed by the letters PNG, and only the reachable logo is
		// written.
		Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(saved + "Craft Cellar.png").Take(4));
		Assert.Equal(new[] { "Craft Cellar.png" }, Directory.GetFiles(saved).Select(Path.GetFileName));

		// With the source deleted, the second run can only succeed by finding the PNG that is
		// already saved.
		File.Delete(logo);
		data.DoSaveOutletImages();
		Frames(() => output.ToString().Contains("ALREADY HAS Craft Cellar"));
		Assert.True(Resources.Load("Craft Cellar"));
	}
}
