// Engine stand-in (not Unity): textures, text assets, Resources, Application, PlayerPrefs and JsonUtility.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine
{
	public enum TextureFormat { RGBA32 = 4, DXT5 = 12 }

	public class Texture2D : Object
	{
		Color[] pixels;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }

		public Texture2D(int width, int height, TextureFormat format, bool mipChain)
		{
			this.width = width;
			this.height = height;
			this.format = format;
			pixels = new Color[width * height];
		}

		public int width { get; }
		public int height { get; }
		public TextureFormat format { get; private set; }

		public Color[] GetPixels(int miplevel) => (Color[])pixels.Clone();
		public void SetPixels(Color[] colors, int miplevel) => pixels = (Color[])colors.Clone();

		public Color GetPixelBilinear(float u, float v)
		{
			float x = u * width - 0.5f, y = v * height - 0.5f;
			int x0 = (int)MathF.Floor(x), y0 = (int)MathF.Floor(y);
			Color At(int i, int j) => pixels[Math.Clamp(j, 0, height - 1) * width + Math.Clamp(i, 0, width - 1)];
			return Color.Lerp(Color.Lerp(At(x0, y0), At(x0 + 1, y0), x - x0), Color.Lerp(At(x0, y0 + 1), At(x0 + 1, y0 + 1), x - x0), y - y0);
		}

		// Pixels live on the CPU here, so there is nothing to upload.
		public void Apply() { }

		/// <summary>
		/// Only the format label changes to DXT5 here; Unity also re-encodes the pixel data.
		/// </summary>
		public void Compress(bool highQuality) => format = TextureFormat.DXT5;

		public byte[] EncodeToPNG()
		{
			var data = pixels.SelectMany(c => new[] { c.r, c.g, c.b, c.a }).Select(f => (byte)Math.Round(Math.Clamp(f, 0, 1) * 255)).ToArray();
			using var stream = new MemoryStream();
			new ImageWriter().WritePng(data, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, stream);
			return stream.ToArray();
		}

		internal static Texture2D Decode(byte[] bytes, string name)
		{
			var image = ImageResult.FromMemory(bytes, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
			var texture = new Texture2D(image.Width, image.Height) { name = name };
			for (int i = 0; i < texture.pixels.Length; i++)
				texture.pixels[i] = new Color(image.Data[4 * i] / 255f, image.Data[4 * i + 1] / 255f, image.Data[4 * i + 2] / 255f, image.Data[4 * i + 3] / 255f);
			return texture;
		}
	}

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; }
	}

	public static class Resources
	{
		/// <summary>The texture name.png from any Resources folder under Application.dataPath, or null.</summary>
		public static Object Load(string path)
		{
			// Only PNG files under Application.dataPath load, always as a Texture2D named by the
			// path; Unity's Resources.Load returns any asset type from the built Resources
			// folders.
			var file = Directory.EnumerateDirectories(Application.dataPath, "Resources", SearchOption.AllDirectories)
				.Select(folder => Path.Combine(folder, path + ".png")).FirstOrDefault(File.Exists);
			return file == null ? null : Texture2D.Decode(File.ReadAllBytes(file), path);
		}
	}

	public static class Application
	{
		/// <summary>
		/// Both folders lie under the working directory and are created on every read; Unity's are
		/// platform-specific locations.
		/// </summary>
		public static string dataPath => Directory.CreateDirectory("Assets").FullName;
		public static string persistentDataPath => Directory.CreateDirectory("PersistentData").FullName;

		// There is no browser or phone here: the URL is printed.
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
	}

	/// <summary>Kept as JSON in a file under Application.persistentDataPath.</summary>
	public static class PlayerPrefs
	{
		static string File => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

		static Dictionary<string, string> Read() => System.IO.File.Exists(File)
			? JsonSerializer.Deserialize<Dictionary<string, string>>(System.IO.File.ReadAllText(File))
			: new Dictionary<string, string>();

		public static bool HasKey(string key) => Read().ContainsKey(key);
		public static string GetString(string key) => Read().GetValueOrDefault(key, "");
		public static void SetInt(string key, int value) => SetString(key, value.ToString());

		public static void SetString(string key, string value)
		{
			var prefs = Read();
			prefs[key] = value;
			System.IO.File.WriteAllText(File, JsonSerializer.Serialize(prefs));
		}
	}

	public static class JsonUtility
	{
		public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
	}
}
