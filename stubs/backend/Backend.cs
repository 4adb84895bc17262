// Replacement for the app's web backend (not the real server): tables and users are JSON files in a data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;

public static class Backend
{
	public class User
	{
		public string name { get; set; }
		public string email { get; set; }
		public string phone { get; set; }
		public string password { get; set; }
	}

	public static void Main(string[] args) => Build(args).Run();

	/// <summary>Settings: --urls, --data (the data folder, by default the sample beside the program) and --salt.</summary>
	public static WebApplication Build(string[] args)
	{
		var app = WebApplication.CreateBuilder(args).Build();
		var data = app.Configuration["data"] ?? Path.Combine(AppContext.BaseDirectory, "data");
		var salt = app.Configuration["salt"] ?? "YOUR_HASH_SALT";
		var users = Path.Combine(data, "users.private.json");
		var gate = new object();

		IResult Change(IFormCollection form, string key, Func<User, string> change)
		{
			if (form["hash"] != Convert.ToHexStringLower(MD5.HashData(Encoding.ASCII.GetBytes(form[key] + salt)))) return Results.Text("Wrong hash", statusCode: 403);
			lock (gate)
			{
				var list = JsonSerializer.Deserialize<List<User>>(File.ReadAllText(users));
				var user = list.Find(u => form[key] == (key == "name" ? u.name : u.email));
				if (user == null) return null;
				var answer = change(user);
				File.WriteAllText(users, JsonSerializer.Serialize(list));
				return Results.Text(answer);
			}
		}

		app.MapPost("/get.php", (HttpRequest request) =>
		{
			string table = request.Form["table"], file = Path.Combine(data, table + ".json");
			if (!Regex.IsMatch(table ?? "", "^[A-Za-z0-9]+$") || !File.Exists(file)) return Results.Text("No table " + table, statusCode: 404);
			return Results.Text(new JsonObject { [request.Form["name"]] = JsonNode.Parse(File.ReadAllText(file)) }.ToJsonString(), "application/json");
		});

		app.MapPost("/bl_UpdateInfo.php", (HttpRequest request) => Change(request.Form, "name", user =>
		{
			user.phone = request.Form["phone"];
			user.email = request.Form["email"];
			user.password = request.Form["password"];
			return "Your information has been updated";
		}) ?? Results.Text("No such user", statusCode: 404));

		app.MapPost("/bl_ForgotPassword.php", (HttpRequest request) => Change(request.Form, "email", user =>
		{
			user.password = Convert.ToHexStringLower(RandomNumberGenerator.GetBytes(4));
			// There is no mail server: the mail is printed.
			Console.WriteLine($"mail to {user.email}: your new password is {user.password}");
			return "A new password has been sent to " + user.email;
		}) ?? Results.Text("No account uses " + request.Form["email"]));

		return app;
	}
}
