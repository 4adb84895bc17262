// The app's start: builds the scene in code, as Unity's player loads it, then runs frames and takes one action a line.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

public class Host
{
	/// <summary>
	/// Holds one component per type name: On overwrites the entry, so the last one added wins.
	/// Build adds seven Text components, so "Text" ends as the one on ThankU. Do and Get both look
	/// components up here.
	/// </summary>
	readonly Dictionary<string, Component> components = new Dictionary<string, Component>();
	readonly GameObject scene = new GameObject("Scene");

	public T Get<T>() where T : Component => (T)components[typeof(T).Name];

	public static void Main() => Build().Run(Console.In);

	public static Host Build()
	{
		// Clears the objects of any earlier Build and restarts the clock, so a rebuild leaves no
		// old scene running in Frame.
		PlayerLoop.Reset();
		var host = new Host();
		// While the root is inactive, AddComponent wakes nothing, so no Awake runs before all
		// fields below are wired. The final SetActive(true) then wakes components in the order
		// they were added, parents before children, and skips inactive ones such as ThankU.
		host.scene.SetActive(false);
		// Resources.Load searches every folder named Resources under Application.dataPath; the
		// empty entry makes the top-level one.
		foreach (var folder in new[] { "", "![GROWLER BEER APP]/[ART]/[BEER PHOTOS]/", "![GROWLER BEER APP]/[ART]/[OUTLETS]/" })
			Directory.CreateDirectory(Application.dataPath + "/" + folder + "Resources");

		var mainMenu = new GameObject("MainMenu");
		mainMenu.transform.parent = host.scene.transform;
		var loadingPanel = host.Add<Text>("LoadingPanel").gameObject;

		var spinner = host.Add<Image>("Loading");
		spinner.color = new Color(1, 1, 1, 0);
		host.On<bl_LoadingEffect>(spinner.gameObject).StateText = host.Add<Text>("StateText", spinner.transform);

		var map = host.Add<BeerMap>("Map");
		map.maps = host.Add<OnlineMaps>(parent: map.transform);
		map.checkText = host.Add<Text>("CheckText", map.transform);
		map.topsMarker = new Texture2D(1, 1) { name = "topsMarker" };

		var profile = host.Add<ViewProfile>("Profile");
		profile.userName = host.Add<Text>("UserName", profile.transform);
		profile.email = host.Add<Text>("Email", profile.transform);

		var edit = host.Add<EditProfile>("EditProfile");
		edit.view = profile;
		edit.debugLog = host.Add<Text>("DebugLog", edit.transform);
		edit.email = host.Add<InputField>("Email", edit.transform);
		edit.phone = host.Add<InputField>("Phone", edit.transform);
		edit.newPassword = host.Add<InputField>("NewPassword", edit.transform);
		edit.oldPassword = host.Add<InputField>("OldPassword", edit.transform);
		edit.oldPasswordAgain = host.Add<InputField>("OldPasswordAgain", edit.transform);

		var forgot = host.Add<ForgotPassword>("ForgotPassword");
		forgot.thankUText = host.Add<Text>("ThankU", forgot.transform, false);
		forgot.thankU = forgot.thankUText.gameObject;
		forgot.emailInput = host.Add<InputField>("EmailInput", forgot.transform);

		var app = host.Add<AppLogic>("App").gameObject;
		host.On<GrowlerApp>(app).screens = new List<GameObject> { map.gameObject, profile.gameObject, edit.gameObject, forgot.gameObject };
		var database = host.On<DataBase>(app);
		database.loading = loadingPanel;
		database.loadingText = loadingPanel.GetComponent<Text>();
		host.On<BucketList>(app);
		host.On<BeerList>(app);

		var back = host.Add<BackButton>();
		back.loading = loadingPanel;
		back.mainMenu = mainMenu;
		host.Add<Data>().database = database;
		host.Add<FixSortingOrder>();

		host.scene.SetActive(true);
		return host;
	}

	T Add<T>(string name = null, Transform parent = null, bool active = true) where T : Component, new()
	{
		var go = new GameObject(name ?? typeof(T).Name);
		go.transform.parent = parent ?? scene.transform;
		go.SetActive(active);
		return On<T>(go);
	}

	T On<T>(GameObject go) where T : Component, new() => (T)(components[typeof(T).Name] = go.AddComponent<T>());

	/// <summary>
	/// The task only queues lines; every action and frame runs on the calling thread. TryTake waits
	/// at most 10 ms, so frames go on without input, and the loop ends once input has ended and the
	/// queue is empty.
	/// </summary>
	public void Run(TextReader input)
	{
		var lines = new BlockingCollection<string>();
		Task.Run(() =>
		{
			for (string line; (line = input.ReadLine()) != null;) lines.Add(line);
			lines.CompleteAdding();
		});
		while (!lines.IsCompleted)
		{
			if (lines.TryTake(out var line, 10)) Do(line);
			PlayerLoop.Frame();
		}
	}

	/// <summary>One action: tap, type, load, key, wait or show.</summary>
	public void Do(string line)
	{
		// Splits into at most three parts, so typed text keeps its spaces: "type
		// EditProfile.newPassword new pass!" types "new pass!".
		var words = line.Trim().Split(' ', 3);
		if (words[0] == "wait")
		{
			// Parsed with the invariant culture, so "0.5" means half a second under any current
			// culture; frames keep running meanwhile.
			var until = DateTime.Now.AddSeconds(double.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
			while (DateTime.Now < until) { PlayerLoop.Frame(); Thread.Sleep(10); }
			return;
		}
		if (words[0] == "key")
		{
			PlayerLoop.Press(Enum.Parse<KeyCode>(words[1]));
			return;
		}
		if (words.Length < 2) return;
		// The type name comes first, then the member name, for example ForgotPassword.emailInput.
		var names = words[1].Split('.');
		if (!components.TryGetValue(names[0], out var target))
		{
			Console.WriteLine("no component " + names[0]);
			return;
		}
		var flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
		// This is null when the member is a method or a property; tap does not use it, and show
		// falls back to the property.
		var field = target.GetType().GetField(names[1], flags);
		try
		{
			switch (words[0])
			{
				case "tap":
					target.GetType().GetMethod(names[1], flags, Type.EmptyTypes).Invoke(target, null);
					break;
				case "type":
					var text = words.Length > 2 ? words[2] : "";
					// A Text or InputField held in the field gets the text; any other field is set
					// to the string itself.
					switch (field.GetValue(target))
					{
						case Text t: t.text = text; break;
						case InputField f: f.text = text; break;
						default: field.SetValue(target, text); break;
					}
					break;
				case "load":
					field.SetValue(target, new TextAsset(File.ReadAllText(words[2])));
					break;
				case "show":
					Console.WriteLine(words[1] + " = " + Show(field != null ? field.GetValue(target) : target.GetType().GetProperty(names[1], flags).GetValue(target)));
					break;
			}
		}
		catch (Exception e)
		{
			// Reflection wraps a script's exception, so the inner one is printed instead.
			Console.Error.WriteLine(e is TargetInvocationException ? e.InnerException : e);
		}
	}

	/// <summary>
	/// Cases are tried in order: string comes before IEnumerable, since a string is one, and Text,
	/// InputField and GameObject come before their UnityEngine.Object base. A GameObject list
	/// prints as "[Map (active), Profile (inactive)]".
	/// </summary>
	static string Show(object value) => value switch
	{
		Text t => t.text,
		InputField f => f.text,
		GameObject go => go.name + (go.activeSelf ? " (active)" : " (inactive)"),
		UnityEngine.Object o => o.name,
		string s => s,
		IEnumerable list => "[" + string.Join(", ", list.Cast<object>().Select(Show)) + "]",
		_ => JsonSerializer.Serialize(value, new JsonSerializerOptions { IncludeFields = true }),
	};
}
