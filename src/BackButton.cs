/*
 * On Escape, closes all screens through GrowlerApp, reactivates the main menu and hides its own
 * object.
 */
using UnityEngine;

public class BackButton : MonoBehaviour {

	public GameObject loading;
	public GameObject mainMenu;
	
	void Update () {
		if( Input.GetKeyDown(KeyCode.Escape) )
		{
			GrowlerApp.instance.CloseAll();
			mainMenu.SetActive(true);
			gameObject.SetActive (false);
		}
	}
}
