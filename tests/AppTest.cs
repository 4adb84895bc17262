using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the app through the host on a new device (an empty working folder), with the backend replacement reachable.</summary>
public abstract class AppTest : IDisposable
{
	protected static readonly string BackendData = Directory.CreateTempSubdirectory().FullName;
	protected static readonly string BackendUrl = StartBackend();
	readonly TextWriter console = Console.Out;
	readonly CultureInfo culture = CultureInfo.CurrentCulture;
	protected readonly StringWriter output = new StringWriter();
	protected Host host;

	protected AppTest()
	{
		Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
		Console.SetOut(output);
		Start(BackendUrl);
	}

	static string StartBackend()
	{
		foreach (var file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "data")))
			File.Copy(file, Path.Combine(BackendData, Path.GetFileName(file)));
		var app = Backend.Build(new[] { "--urls", "http://127.0.0.1:0", "--data", BackendData, "--Logging:LogLevel:Default=Warning" });
		app.StartAsync().Wait();
		return app.Urls.First();
	}

	/// <summary>A start of the app, with the backend at the given address, run until the loading panel is off.</summary>
	protected void Start(string backend)
	{
		HttpClient.DefaultProxy = new WebProxy(backend);
		host = Host.Build();
		Frames(() => !host.Get<DataBase>().loading.activeSelf);
	}

	protected static void Frames(Func<bool> until)
	{
		var end = DateTime.Now.AddSeconds(10);
		while (!until())
		{
			Assert.True(DateTime.Now < end, "timed out");
			PlayerLoop.Frame();
			Thread.Sleep(5);
		}
	}

	public void Dispose()
	{
		Console.SetOut(console);
		CultureInfo.CurrentCulture = culture;
	}
}
