/*
 * Fills the profile screen's name and email from PlayerPrefs, then shows it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ViewProfile : MonoBehaviour {

	public Text userName;
	public Text email;

	public void View() {
		userName.text = PlayerPrefs.GetString("UserName");
		email.text = PlayerPrefs.GetString("Email");
		gameObject.SetActive(true);
	}
}
