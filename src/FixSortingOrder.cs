using UnityEngine;

public class FixSortingOrder : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		// The first sibling is drawn first in UI, so this object renders behind its siblings.
		GetComponent<Transform>().SetAsFirstSibling ();
	}
	
}
