using UnityEngine;
using System.IO;

/// <summary>
/// Keeps the last copy of each backend table in a file, for starts without a connection.
/// </summary>
public class AppLogic : MonoBehaviour {

	public static AppLogic instance;

	void Awake() {
		instance = this;
	}

	public void Save( string text, string name ) {
		File.WriteAllText( PathOf(name), text );
	}

	public string Load( string name ) {
		return File.ReadAllText( PathOf(name) );
	}

	public bool FileExists( string name ) {
		return File.Exists( PathOf(name) );
	}

	private string PathOf( string name ) {
		return Application.persistentDataPath + "/" + name + ".dat";
	}
}
