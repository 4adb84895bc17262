/// <summary>
/// Enums that name integer codes for social events, providers, Facebook requests and profiles, and
/// Instagram post results. AN_SoomlaEventType, AN_SoomlaSocialProvider and FB_Gender start at 1, so
/// their default value of 0 matches no member. The other types start at 0.
/// </summary>
public enum AN_SoomlaEventType {
	SOOMLA_EVENT_STARTED = 1,
	SOOMLA_EVENT_FINISHED = 2,
	SOOMLA_EVENT_CNACELED = 3,
	SOOMLA_EVENT_FAILED = 4,
}

public enum AN_SoomlaSocialProvider {
	FACEBOOK = 1,
	TWITTER = 2,
	GOOGLE = 3,
	INSTAGRAM = 4,
}

public enum FB_AppRequestState {
	Pending = 0,
	Deleted = 1,
}

public enum FB_Gender {
	Male = 1,
	Female = 2,
}

public enum FB_HttpMethod {
	GET = 0,
	POST = 1,
	DELETE = 2,
}

public enum FB_PermissionStatus {
	Granted = 0,
	Declined = 1,
}

public enum FB_ProfileImageSize {
	large = 0,
	normal = 1,
	small = 2,
	square = 3,
}

public enum FB_RequestActionType {
	Send = 0,
	AskFor = 1,
	Turn = 2,
	Undefined = 3,
}

public enum InstagramPostResult {
	RESULT_OK = 0,
	NO_APPLICATION_INSTALLED = 1,
	USER_CANCELLED = 2,
	SYSTEM_VERSION_ERROR = 3,
	INTERNAL_EXCEPTION = 4,
}
