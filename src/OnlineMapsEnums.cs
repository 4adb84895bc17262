/// <summary>
/// Enums for a map component: buffer and tile status, query kinds and states, direction options,
/// marker display, redraw scope, data source and render target. Each type here has a member worth
/// 0, and a field of that type holds this member until it is set, for example
/// OnlineMapsQueryType.none or OnlineMapsTileStatus.none.
/// </summary>
public enum OnlineMapsBufferStatus {
	wait = 0,
	working = 1,
	complete = 2,
	/// <summary>
	/// start is 3, which is above complete, so a test such as status &gt;= complete also matches
	/// start and disposed.
	/// </summary>
	start = 3,
	disposed = 4,
}

public enum OnlineMapsEvents {
	changedPosition = 0,
	changedZoom = 1,
}

public enum OnlineMapsFindDirectionAvoid {
	none = 0,
	tolls = 1,
	highways = 2,
	ferries = 3,
}

public enum OnlineMapsFindDirectionMode {
	driving = 0,
	walking = 1,
	bicycling = 2,
	transit = 3,
}

public enum OnlineMapsFindDirectionUnits {
	metric = 0,
	imperial = 1,
}

public enum OnlineMapsLocationServiceMarkerType {
	twoD = 0,
	threeD = 1,
}

public enum OnlineMapsMarker2DMode {
	flat = 0,
	billboard = 1,
}

public enum OnlineMapsPositionRangeType {
	center = 0,
	border = 1,
}

public enum OnlineMapsProviderEnum {
	arcGis = 0,
	google = 1,
	nokia = 2,
	mapQuest = 3,
	virtualEarth = 4,
	openStreetMap = 5,
	sputnik = 6,
	aMap = 7,
	/// <summary>
	/// custom is 999, which leaves a gap after aMap, so a cast from any int between 8 and 998 gives
	/// an unnamed provider.
	/// </summary>
	custom = 999,
}

public enum OnlineMapsQueryStatus {
	downloading = 0,
	success = 1,
	error = 2,
	disposed = 3,
}

public enum OnlineMapsQueryType {
	none = 0,
	location = 1,
	direction = 2,
	osm = 3,
	places = 4,
	autocomplete = 5,
	elevation = 6,
	geonames = 7,
	placeDetails = 8,
	ors = 9,
}

public enum OnlineMapsRWTConnectorMode {
	markerOnPosition = 0,
	centerOnPosition = 1,
}

public enum OnlineMapsRWTConnectorPositionMode {
	transform = 0,
	coordinates = 1,
	scenePosition = 2,
}

public enum OnlineMapsRedrawType {
	full = 0,
	area = 1,
	move = 2,
	none = 3,
}

public enum OnlineMapsShowMarkerTooltip {
	onHover = 0,
	onPress = 1,
	always = 2,
	none = 3,
}

public enum OnlineMapsSource {
	Online = 0,
	Resources = 1,
	ResourcesAndOnline = 2,
}

public enum OnlineMapsTarget {
	texture = 0,
	tileset = 1,
}

public enum OnlineMapsTileStatus {
	none = 0,
	loading = 1,
	loaded = 2,
	loadedFromCache = 3,
	error = 4,
	disposed = 5,
}

public enum OnlineMapsTilesetCheckMarker2DVisibility {
	pivot = 0,
	bounds = 1,
}
