/*
 * Keeps a list of beer names saved through PlayerPrefsX under the key "BucketList". Awake loads
 * the saved names before it sets the static instance. Every add or clear rewrites the whole stored
 * array.
 */
using UnityEngine;
using System.Collections.Generic;

public class BucketList : MonoBehaviour {

	private const string saveName = "/bucketList.dat";
	public static BucketList instance;

	public List<string> bucketList;

	// Use this for initialization

	void Awake() {
		LoadList ();
		instance = this;
	}

	public void AddToBucketList ( ListView.Beers.BeerData beer )
	{
		bucketList.Add (beer.name);
		Save ();
	}

	public void ClearBucketList()
	{
		bucketList.Clear ();
		Save ();
	}

	public void Save ()
	{

		string[] buckets = new string[bucketList.Count];
		for ( int i = 0; i < bucketList.Count; i++ ) {
			buckets [i] = bucketList [i];
		}
		PlayerPrefsX.SetStringArray ("BucketList", buckets);

	}

	public void LoadList(){
		string[] buckets = PlayerPrefsX.GetStringArray ("BucketList");
		// An empty stored array leaves the list exactly as it was set in the Inspector, instead of
		// clearing it.
		if (buckets.Length > 0) {
			bucketList.Clear ();
			foreach ( string item in buckets ) {
				bucketList.Add (item);
			}
		} 
	}

}
