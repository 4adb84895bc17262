/*
 * Static app-wide settings: battery mode, notifications, GPS use, search radius and default
 * location.
 */
using UnityEngine;

public static class AppSettings {

	public static bool lowBatteryMode = false;
	public static bool localNotifications = false;
	public static bool useGPS = false;
	public static int searchRadius = 5000;

	public static string location = "Johannesburg";
}
