// Stand-in for the OnlineMaps map plug-in (a renderer): it keeps the markers it is given, so they can be read.
using System.Collections.Generic;
using UnityEngine;

public class OnlineMapsMarker
{
	public Vector2 position;
	public Texture2D texture;
	public string label;
}

public class OnlineMaps : MonoBehaviour
{
	public List<OnlineMapsMarker> markers = new List<OnlineMapsMarker>();

	public OnlineMapsMarker AddMarker(Vector2 markerPosition, string label) => AddMarker(markerPosition, null, label);

	public OnlineMapsMarker AddMarker(Vector2 markerPosition, Texture2D markerTexture, string label)
	{
		var marker = new OnlineMapsMarker { position = markerPosition, texture = markerTexture, label = label };
		markers.Add(marker);
		return marker;
	}

	public void RemoveAllMarkers() => markers.Clear();
}
