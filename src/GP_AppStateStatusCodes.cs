using UnityEngine;


/// <summary>
/// Codes are explicit and declared out of numeric order. The write and key errors at 2000 to 2003
/// sit between 1 and 2, so never derive a code from a member's position.
/// </summary>
public enum GP_AppStateStatusCodes {
	
	
	/**
     * Success.
     */
	STATUS_OK = 0,
	
	/**
     * There was an internal error.
     */
	STATUS_INTERNAL_ERROR = 1,
	
	/**
     * The client attempted to perform a write with a version that was out of date. To proceed, the
     * client should read the data, merge the data, and then write with the resolved version.
     */
	
	STATUS_WRITE_OUT_OF_DATE_VERSION = 2000,
	
	/**
     * The client attempted to write data that was too large.
     */
	STATUS_WRITE_SIZE_EXCEEDED = 2001,
	
	/**
     * The requested state key was not found.
     */
	STATUS_STATE_KEY_NOT_FOUND = 2002,
	
	/**
     * The client attempted to write using too many distinct state keys.
     */
	STATUS_STATE_KEY_LIMIT_EXCEEDED = 2003,
	
	
	/// <summary>
	/// Codes 2 to 7 are contiguous, then 14 and 15 follow.
	/// </summary>
	STATUS_CLIENT_RECONNECT_REQUIRED = 2,
	

	STATUS_NETWORK_ERROR_STALE_DATA = 3,
	
	/**
     * There was a network error, and no data was available from the disk cache.
     */
	STATUS_NETWORK_ERROR_NO_DATA = 4,
	
	/**
     * An operation was performed which requires on-disk persistence, but no such persistence is
     * being used.
     */
	STATUS_NETWORK_ERROR_OPERATION_DEFERRED = 5,
	
	/**
     * An operation failed due to some network related issue.
     */
	STATUS_NETWORK_ERROR_OPERATION_FAILED = 6,
	
	/**
     * The application or service attempted to use the API incorrectly.
     */
	STATUS_DEVELOPER_ERROR = 7,

	STATUS_INTERRUPTED = 14,
	


	STATUS_TIMEOUT = 15
	
}
