/*
 * Declares two callback delegate types and a set of enums for sign-in, purchase, dialog,
 * activity-result, multiplayer room, quest, achievement, leaderboard, connection and ad states.
 * Every member has an explicit number, so casting an integer to one of these types gives the
 * member with that number, and changing a number changes what stored or received integers mean.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;


/// <summary>
/// Google Event Handler
/// </summary>
public delegate void EventHandlerFunction();
/// <summary>
/// GPP Event Handler
/// </summary>
public delegate void DataEventHandlerFunction(CEvent e);

/// <summary>
/// The numbers run opposite to the declaration order, so default(GoogleGenger) is Female (0), not
/// Unknown.
/// </summary>
public enum GoogleGenger
{
	Unknown = 2,

	Male = 1,
	
	Female = 0
}

public enum GooglePurchaseState 
{
	
	PURCHASED = 0,
	
	CANCELED = 1,
	
	REFUNDED = 2
}



public enum AndroidDialogResult
{
	YES = 0,
	NO = 1,
	RATED = 2,
	REMIND = 3,
	DECLINED = 4,
	CLOSED = 5,

}

/// <summary>
/// RESULT_OK is -1, so a zero-initialized value reads as RESULT_CANCELED.
/// </summary>
public enum AdroidActivityResultCodes
{
	RESULT_OK = -1,
	RESULT_CANCELED = 0,
	RESULT_FIRST_USER = 0x00000001, 
}

public enum GP_GamesActivityResultCodes
{
	RESULT_OK = -1,  
	RESULT_CANCELED = 0,
	RESULT_FIRST_USER = 0x00000001, 
	/// <summary>
	/// The eight codes from here onward are consecutive, each one above the last.
	/// </summary>
	RESULT_RECONNECT_REQUIRED = 0x00002711, 			
	RESULT_SIGN_IN_FAILED = 0x00002712, 			 
	RESULT_LICENSE_FAILED = 0x00002713, 			 
	RESULT_APP_MISCONFIGURED = 0x00002714, 			 
	RESULT_LEFT_ROOM = 0x00002715, 				
	RESULT_NETWORK_FAILURE = 0x00002716, 			 
	RESULT_SEND_REQUEST_FAILED = 0x00002717, 			 
	RESULT_INVALID_ROOM = 0x00002718 			
} 

public enum GP_AppStateStatusCodes
{
	STATUS_OK = 0,
	STATUS_INTERNAL_ERROR = 1,
	STATUS_CLIENT_RECONNECT_REQUIRED = 2,
	STATUS_NETWORK_ERROR_STALE_DATA = 3,
	STATUS_NETWORK_ERROR_NO_DATA = 4,
	STATUS_NETWORK_ERROR_OPERATION_DEFERRED = 5,
	STATUS_NETWORK_ERROR_OPERATION_FAILED = 6,
	STATUS_DEVELOPER_ERROR = 7,
	/// <summary>
	/// The numbers jump from 7 to 14, and later to 2000. An integer such as 8 casts to an unnamed
	/// value whose ToString is just "8".
	/// </summary>
	STATUS_INTERRUPTED = 14,
	STATUS_TIMEOUT = 15,
	STATUS_WRITE_OUT_OF_DATE_VERSION  = 2000,
	STATUS_WRITE_SIZE_EXCEEDED = 2001,
	STATUS_STATE_KEY_NOT_FOUND = 2002,
	STATUS_STATE_KEY_LIMIT_EXCEEDED = 2003
}

public enum GP_RTM_PackageType
{
	/// <summary>
	/// Shares its numbers with GP_RTM_MessageType, but moving a value between the two types still
	/// needs an explicit cast.
	/// </summary>
	RELIABLE = 0,
	UNRELIABLE = 1 
}

public enum GP_RTM_RoomStatus
{
	/// <summary>
	/// Default here is -1, so a zero-initialized field reads as ROOM_STATUS_INVITING.
	/// </summary>
	ROOM_VARIANT_DEFAULT = -1,
	ROOM_STATUS_INVITING = 0,
	ROOM_STATUS_AUTO_MATCHING = 1,
	ROOM_STATUS_CONNECTING = 2,
	ROOM_STATUS_ACTIVE  = 3
}

public enum GP_RTM_MessageType
{
	Reliable 	= 	0,
	Unreliable	=	1
}

public enum GP_RTM_ParticipantStatus
{
	STATUS_NOT_INVITED_YET = 0,

	STATUS_INVITED = 1,
	
	STATUS_JOINED = 2,
	
	STATUS_DECLINED = 3,
	
	STATUS_LEFT = 4,
	
	STATUS_FINISHED = 5,
	
	STATUS_UNRESPONSIVE = 6
}

public enum GP_QuestSortOrder
{
	SORT_ORDER_RECENTLY_UPDATED_FIRST = 0,
	
	SORT_ORDER_ENDING_SOON_FIRST= 1
}

public enum GP_QuestState
{
	/// <summary>
	/// The values start at 1, so default(GP_QuestState) is 0, which matches no member.
	/// </summary>
	STATE_UPCOMING = 1,
	
	STATE_OPEN = 2,
	
	STATE_ACCEPTED = 3,
	
	STATE_COMPLETED = 4,
	
	STATE_EXPIRED = 5,
	
	STATE_FAILED = 6
}


public enum GPGameRequestType
{
	TYPE_GIFT = 1,
	
	TYPE_WISH = 2
}


public enum  GPLogLevel
{

	/// <summary>
	/// Values rise with severity, so comparisons such as level &gt;= WARNING follow the named
	/// order.
	/// </summary>
	VERBOSE = 0,
	
	INFO = 1,

	WARNING=2,

	ERROR=3

}



public enum GPAchievementType
{
	TYPE_STANDARD = 0,
	
	TYPE_INCREMENTAL = 1
}


public enum GPAchievementState
{
	STATE_UNLOCKED = 0,
	
	STATE_REVEALED = 1,
	
	STATE_HIDDEN = 2
}

public enum GPCollectionType
{
	GLOBAL = 0,
	
	FRIENDS = 1
}

public enum GPBoardTimeSpan
{
	ALL_TIME = 2,
	
	WEEK = 1,
	
	TODAY = 0
}

public enum GCCollectionType
{
	/// <summary>
	/// GLOBAL and FRIENDS swap numbers compared with GPCollectionType, so converting between the
	/// two types by integer swaps their meanings.
	/// </summary>
	GLOBAL = 1,
	
	FRIENDS = 0
	
}

public enum GCBoardTimeSpan
{ 
	ALL_TIME = 2,
	
	WEEK = 1,
	
	TODAY = 0
	
}


public enum GPConnectionState
{
	STATE_UNCONFIGURED 	= 0,
	
	STATE_DISCONNECTED 	= 1,
	
	STATE_CONNECTING 	= 2,
	
	STATE_CONNECTED		= 3
}

public enum GADBannerSize
{
	BANNER = 1,
	SMART_BANNER = 2,
	FULL_BANNER = 3,
	LEADERBOARD = 4,
	MEDIUM_RECTANGLE = 5
}

public enum GADInAppResolution
{
	RESOLUTION_SUCCESS = 0,	
	RESOLUTION_FAILURE = 1,	
	RESOLUTION_INVALID_PRODUCT = 2,	
	RESOLUTION_CANCELLED = 3	
	
}
