/*
 * Drives the app through the host against the backend replacement and checks what the scripts
 * produce: the synced tables and their cached copies, an offline start from that cache, the
 * profile edit and the password reset. The base constructor has already started the app once in a
 * fresh working folder. A test calls Start again when it needs another culture or address.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class BackendTests : AppTest
{
	[Fact]
	public void SyncFillsTheListsAndCachesEachTable()
	{
		// de-DE writes decimals with a comma. The restart makes the sync parse the coordinates
		// under this culture, and Dispose restores the old one.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		Start(BackendUrl);
		var database = host.Get<DataBase>();
		Assert.Equal(new[] { "Amber Weiss", "Jozi Pale Ale" }, database.beers.Select(b => b.name));
		Assert.Equal("A crisp pale ale.", database.beers[1].description);
		Assert.Equal("Jack Black", database.beers[1].brewery);
		Assert.Equal(2, database.beerRatings.Length);
		Assert.Equal(-26.1929f, database.markets.Single().lat);
		Assert.Equal(new[] { "Norman Goodfellows", "Tops at Spar Rosebank" }, database.outlets.Select(o => o.venue));
		Assert.Equal(new[] { "Bar One", "Beerhouse" }, database.venues.Select(v => v.venue));
		Assert.Equal(18.4689f, database.breweries.Single().lonF);
		// Each synced table also has a cached copy.
		Assert.All(new[] { "beer", "markets", "outlets", "venues", "brew" }, table => Assert.True(AppLogic.instance.FileExists(table)));
		Assert.Equal("Loading Photos", database.loadingText.text);
	}

	[Fact]
	public void OfflineStartReadsTheCachedTables()
	{
		// A port that is opened and closed at once has no listener, so every request is refused
		// and the app starts offline.
		var closed = new TcpListener(System.Net.IPAddress.Loopback, 0);
		closed.Start();
		var port = ((System.Net.IPEndPoint)closed.LocalEndpoint).Port;
		closed.Stop();

		// This runs in the same working folder as the constructor's online start, so the tables it
		// cached are on disk.
		Start("http://127.0.0.1:" + port);
		var database = host.Get<DataBase>();
		Assert.Equal(new[] { "Amber Weiss", "Jozi Pale Ale" }, database.beers.Select(b => b.name));
		Assert.Single(database.markets);
		Assert.Equal(2, database.outlets.Count);
		Assert.Equal(new[] { "Bar One", "Beerhouse" }, database.venues.Select(v => v.venue));
		Assert.Single(database.breweries);

		// A fresh folder holds no cache, so there are no markets.
		Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
		Start("http://127.0.0.1:" + port);
		Assert.Empty(host.Get<DataBase>().markets);
	}

	[Fact]
	public void EditProfileChecksTheOldPasswordThenUpdatesTheUser()
	{
		PlayerPrefs.SetString("UserName", "thabo");
		PlayerPrefs.SetString("Password", "secret1");
		var users = Path.Combine(BackendData, "users.private.json");
		// All tests share the backend data, so the users file is restored at the end.
		var before = File.ReadAllText(users);
		var edit = host.Get<EditProfile>();

		host.Do("type EditProfile.oldPassword secret1");
		host.Do("type EditProfile.oldPasswordAgain secret2");
		edit.Submit();
		Assert.Equal("Passwords Dont Match", edit.debugLog.text);
		host.Do("type EditProfile.oldPasswordAgain secret1");
		PlayerPrefs.SetString("Password", "other");
		edit.Submit();
		Assert.Equal("Password Is Incorrect", edit.debugLog.text);
		// After a frame the users file is unchanged: neither failed check reached the backend.
		PlayerLoop.Frame();
		Assert.Equal(before, File.ReadAllText(users));

		PlayerPrefs.SetString("Password", "secret1");
		host.Do("type EditProfile.email thabo@example.org");
		PlayerLoop.Frame();
		edit.Submit();
		Frames(() => !edit.gameObject.activeSelf);
		Assert.Equal("secret1", PlayerPrefs.GetString("Password"));
		// The phone was never typed, so it is sent as empty.
		Assert.Contains("\"email\":\"thabo@example.org\",\"phone\":\"\",\"password\":\"secret1\"", File.ReadAllText(users));

		edit.gameObject.SetActive(true);
		host.Do("type EditProfile.newPassword new pass!");
		PlayerLoop.Frame();
		edit.Submit();
		Frames(() => !edit.gameObject.activeSelf);
		// The typed "new pass!" is expected back as "new pass".
		Assert.Equal("new pass", PlayerPrefs.GetString("Password"));
		Assert.Equal("thabo@example.org", host.Get<ViewProfile>().email.text);
		Assert.Equal("thabo", host.Get<ViewProfile>().userName.text);
		Assert.Contains("\"password\":\"new pass\"", File.ReadAllText(users));
		File.WriteAllText(users, before);
	}

	[Fact]
	public void ForgotPasswordNeedsAnAddressAndShowsTheAnswer()
	{
		var forgot = host.Get<ForgotPassword>();
		// Without an @, the message shows at once, before any frame runs.
		host.Do("type ForgotPassword.emailInput thabo.example.com");
		forgot.Submit();
		Assert.Equal("Please enter a valid E-Mail adress", forgot.thankUText.text);
		Assert.True(forgot.thankU.activeSelf);

		host.Do("type ForgotPassword.emailInput thabo@example.com");
		forgot.Submit();
		Frames(() => forgot.thankUText.text.StartsWith("A new"));
		Assert.Equal("A new password has been sent to thabo@example.com", forgot.thankUText.text);
	}
}
