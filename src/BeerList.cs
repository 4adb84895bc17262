using UnityEngine;
using System.Collections.Generic;

public class BeerList : MonoBehaviour {

	public static BeerList instance;

	// The user's rating of each beer, by its index in DataBase.beers.
	public List<int> ratings;

	void Awake() {
		instance = this;
	}

	public void SetRating( int rating, int index ) {
		while( ratings.Count <= index ) {
			ratings.Add(0);
		}
		ratings[index] = rating;
	}
}
