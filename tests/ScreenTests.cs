/*
 * Drives the app through the shared test host, either calling components fetched with host.Get or
 * sending scripted commands through host.Do. It checks persisted state, map markers, navigation
 * output, sorting, back handling and the loading spinner. State that must outlive a restart is
 * read again after Start(BackendUrl).
 */
using System.Linq;
using ListView.Beers;
using ListView.Vendors;
using UnityEngine;
using Xunit;

public class ScreenTests : AppTest
{
	[Fact]
	public void BucketListIsKeptAcrossStarts()
	{
		var beers = host.Get<DataBase>().beers;
		host.Get<BucketList>().AddToBucketList(beers[0]);
		host.Get<BucketList>().AddToBucketList(beers[1]);

		// The bucket list stores beer names, so after a restart it should hold the first two names
		// in the order they were added.
		Start(BackendUrl);
		Assert.Equal(new[] { "Amber Weiss", "Jozi Pale Ale" }, host.Get<BucketList>().bucketList);

		// Clearing must persist as well, so a second restart has to come back empty.
		host.Get<BucketList>().ClearBucketList();
		Start(BackendUrl);
		Assert.Empty(host.Get<BucketList>().bucketList);
	}

	[Fact]
	public void MapShowsOutletsVenuesAndBoth()
	{
		var map = host.Get<BeerMap>();
		var markers = host.Get<OnlineMaps>().markers;
		// ShowOutlets runs twice to show that repeating it replaces the markers rather than adding
		// a second set.
		map.ShowOutlets();
		map.ShowOutlets();
		Assert.Equal(new[] { "Norman Goodfellows", "Tops at Spar Rosebank" }, markers.Select(m => m.label));
		Assert.Null(markers[0].texture);
		// Only the Tops outlet gets the topsMarker texture; the other marker has none.
		Assert.Same(map.topsMarker, markers[1].texture);
		Assert.Equal(new Vector2(28.0436f, -26.1455f), markers[1].position);

		map.ShowVenues();
		Assert.Equal(new[] { "Bar One", "Beerhouse" }, markers.Select(m => m.label));
		// The marker's x coordinate matches the value stored in the venue's lat field.
		Assert.Equal(new Vector2(28.009f, -26.177f), markers[0].position);
		Assert.Equal(28.009f, host.Get<DataBase>().venues[0].lat);

		map.ShowBoth();
		Assert.Equal(new[] { "Bar One", "Beerhouse", "Norman Goodfellows", "Tops at Spar Rosebank" }, markers.Select(m => m.label));
	}

	[Fact]
	public void NavigateOpensTheMatchingPlaceOnly()
	{
		host.Do("type BeerMap.checkText Bar One");
		host.Do("tap BeerMap.Navigate");
		host.Do("type BeerMap.checkText bar one");
		host.Do("tap BeerMap.Navigate");
		// Both spellings are tapped but exactly one OpenURL line may appear, with commas escaped
		// as %2C and spaces as + in the query.
		Assert.Equal("OpenURL http://maps.google.com/?q=Melville%2CSouth+Africa%2CBar+One", output.ToString().Trim());
	}

	[Fact]
	public void SavedRatingsReachTheBeerList()
	{
		var database = host.Get<DataBase>();
		database.LoadRatings();
		database.beerRatings = new[] { 4 };
		database.SaveRatings();
		// Emptying the array before loading proves the ratings come back from storage and not from
		// memory.
		database.beerRatings = new int[0];
		database.LoadRatings();
		Assert.Equal(new[] { 4 }, host.Get<BeerList>().ratings);
	}

	[Fact]
	public void SortBeersOrdersByName()
	{
		var database = host.Get<DataBase>();
		database.beers.Insert(0, new BeerData { name = "Zulu Lager" });
		database.SortBeers();
		Assert.Equal(new[] { "Amber Weiss", "Jozi Pale Ale", "Zulu Lager" }, database.beers.Select(b => b.name));
	}

	[Fact]
	public void EscapeClosesTheScreensAndShowsTheMainMenu()
	{
		host.Do("key Escape");
		PlayerLoop.Frame();
		Assert.All(host.Get<GrowlerApp>().screens, screen => Assert.False(screen.activeSelf));
		Assert.True(host.Get<BackButton>().mainMenu.activeSelf);
		Assert.False(host.Get<BackButton>().gameObject.activeSelf);
	}

	[Fact]
	public void SpinnerFadesInWhileLoadingAndClearsAfterTheDelay()
	{
		var spinner = host.Get<bl_LoadingEffect>();
		spinner.ChangeText("Checking", true, 0.3f);
		Assert.Equal("Checking", spinner.StateText.text);
		// Frames keeps stepping until the predicate holds, here until the fade-in passes alpha
		// 0.05.
		Frames(() => spinner.GetComponent<UnityEngine.UI.Image>().color.a > 0.05f);
		Assert.NotEqual(0, spinner.transform.eulerAngles.z);
		// After the 0.3 second delay the text empties and the static Loading flag drops.
		Frames(() => spinner.StateText.text == "");
		Assert.False(bl_LoadingEffect.Loading);
	}

	[Fact]
	public void FixSortingOrderMovesItsObjectFirst()
	{
		Assert.Equal(0, host.Get<FixSortingOrder>().transform.GetSiblingIndex());
	}
}
