/*
 * Shows outlets, venues or both as markers on the OnlineMaps view from the lists in
 * DataBase.instance, and opens a Google Maps search for entries named in checkText. Each Show
 * method removes every marker first, so only its own set remains.
 */
using UnityEngine;
using ListView.Vendors;

public class BeerMap : MonoBehaviour
{
	public Texture2D topsMarker;
	public OnlineMaps maps;
	public UnityEngine.UI.Text checkText;

	public bool addMarkersOnStart;

	void OpenMap( VendorData venue )
	{
		string location = venue.location;

		// The query joins the location, the country and the venue name, and is escaped before the
		// link is handed to the system.
		string address = WWW.EscapeURL (location+",South Africa,"+venue.venue);
		
		string url = "http://maps.google.com/?q=" + address;
		Application.OpenURL (url);
	}

	public void Navigate()
	{
		// Both lists are scanned in full; each name match opens its own map, and no match opens
		// nothing.
		foreach( VendorData venue in DataBase.instance.outlets )
		{
			if( venue.venue == checkText.text )
			{
				OpenMap(venue);
			}
		}

		foreach( VendorData venue in DataBase.instance.venues )
		{
			if( venue.venue == checkText.text )
			{
				OpenMap(venue);
			}
		}
	}

	public void ShowOutlets()
	{
		maps.RemoveAllMarkers();

		foreach(VendorData v in DataBase.instance.outlets)
		{
			Vector2 point = new Vector2(v.lon,v.lat);

			if( v.venue.Contains("Tops") || v.venue.Contains("TOPS") )
			{
				maps.AddMarker( point, this.topsMarker, v.venue );
			}
			else
			{
				maps.AddMarker( point, v.venue );
			}
		}
	}

	public void ShowVenues()
	{
		maps.RemoveAllMarkers();

		foreach(VendorData v in DataBase.instance.venues)
		{
			if( v.lat < 0 )
			{
				// The swap changes the stored record: lat -26, lon 28 becomes lat 28, lon -26,
				// giving point (28, -26), and later calls no longer swap it.
				float temp = v.lat;
				
				v.lat = v.lon;
				v.lon = temp;
			}
			
			Vector2 point = new Vector2(v.lat,v.lon);
			
			maps.AddMarker( point, v.venue );
		}
	}

	public void ShowBoth()
	{
		maps.RemoveAllMarkers();
		
		foreach(VendorData v in DataBase.instance.venues)
		{
			if( v.lat < 0 )
			{
				float temp = v.lat;
				
				v.lat = v.lon;
				v.lon = temp;
			}
			
			Vector2 point = new Vector2(v.lat,v.lon);
			
			maps.AddMarker( point, v.venue );
		}

		foreach(VendorData v in DataBase.instance.outlets)
		{
			Vector2 point = new Vector2(v.lon,v.lat);
			
			if( v.venue.Contains("Tops") || v.venue.Contains("TOPS") )
			{
				maps.AddMarker( point, this.topsMarker, v.venue );
			}
			else
			{
				maps.AddMarker( point, v.venue );
			}
		}
	}
	
} 
