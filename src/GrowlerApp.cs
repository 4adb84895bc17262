/*
 * Keeps a list of screen objects and turns every one of them off on request, reached through the
 * static instance that Awake sets.
 */
using UnityEngine;
using System.Collections.Generic;

public class GrowlerApp : MonoBehaviour {

	public static GrowlerApp instance;

	public List<GameObject> screens;

	void Awake() {
		instance = this;
	}

	public void CloseAll() {
		foreach( GameObject screen in screens ) {
			screen.SetActive(false);
		}
	}
}
