/// <summary>
/// Plain enums that name integer codes, so a raw int can be cast to a readable member and back. The
/// explicit numbers matter more than the listed order. default(T) is the member worth 0, so AN_Bool
/// defaults to Yes, AdroidActivityResultCodes to RESULT_CANCELED and AN_PermissionState to
/// PERMISSION_GRANTED. GADBannerSize starts at 1, so its default matches no member.
/// </summary>
public enum AN_Bool {
	Yes = 0,
	No = 1,
}

public enum AN_CameraCaptureType {
	Thumbnail = 0,
	FullSizePhoto = 1,
}

public enum AN_InAppType {
	Consumable = 0,
	NonConsumable = 1,
	Subscription = 2,
}

public enum AN_LicenseRequestResult {
	RESULT_LICENSED = 0,
	RESULT_RETRY = 1,
	RESULT_NOT_LICENSED = 2,
	ERROR_CHECK_IN_PROGRESS = 3,
	ERROR_INVALID_PACKAGE_NAME = 4,
	ERROR_INVALID_PUBLIC_KEY = 5,
	ERROR_MISSING_PERMISSION = 6,
	ERROR_NON_MATCHING_UID = 7,
	ERROR_NOT_MARKET_MANAGED = 8,
	ERROR_UNKNOWN = 9,
}

public enum AN_PermissionState {
	PERMISSION_GRANTED = 0,
	PERMISSION_DENIED = -1,
}

public enum AN_PlusBtnAnnotation {
	ANNOTATION_NONE = 0,
	ANNOTATION_BUBBLE = 1,
	ANNOTATION_INLINE = 2,
}

public enum AN_PlusBtnSize {
	SIZE_SMALL = 0,
	SIZE_MEDIUM = 1,
	SIZE_TALL = 2,
	SIZE_STANDARD = 3,
}

public enum AN_PushNotificationService {
	Google = 0,
	OneSignal = 1,
	Parse = 2,
}

public enum AdroidActivityResultCodes {
	/// <summary>
	/// RESULT_OK is -1, so a test such as code &gt; 0 matches only RESULT_FIRST_USER and never
	/// success.
	/// </summary>
	RESULT_OK = -1,
	RESULT_CANCELED = 0,
	RESULT_FIRST_USER = 1,
}

public enum AndroidCameraImageFormat {
	JPG = 0,
	PNG = 1,
}

public enum AndroidDialogResult {
	YES = 0,
	NO = 1,
	RATED = 2,
	REMIND = 3,
	DECLINED = 4,
	CLOSED = 5,
}

public enum GADBannerSize {
	BANNER = 1,
	SMART_BANNER = 2,
	FULL_BANNER = 3,
	LEADERBOARD = 4,
	MEDIUM_RECTANGLE = 5,
}

public enum GADInAppResolution {
	RESOLUTION_SUCCESS = 0,
	RESOLUTION_FAILURE = 1,
	RESOLUTION_INVALID_PRODUCT = 2,
	RESOLUTION_CANCELLED = 3,
}

public enum GooglePurchaseState {
	PURCHASED = 0,
	CANCELED = 1,
	REFUNDED = 2,
}

/// <summary>
/// Numbered row by row, so value / 3 is the row and value % 3 the column; LowerMiddle is 7, which
/// gives row 2, column 1.
/// </summary>
public enum ScreenPosition {
	UpperLeft = 0,
	UpperMiddle = 1,
	UpperRight = 2,
	Left = 3,
	Middle = 4,
	Right = 5,
	LowerLeft = 6,
	LowerMiddle = 7,
	LowerRight = 8,
}
