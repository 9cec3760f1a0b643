using UnityEngine;


/// <summary>
/// The first three values are -1, 0 and 1, as in AdroidActivityResultCodes. Game-specific results
/// start at 10001 and run contiguously to 10008, so compare against members rather than sign or
/// position.
/// </summary>
public enum GP_GamesActivityResultCodes {

	RESULT_OK = -1,
	RESULT_CANCELED = 0,
	RESULT_FIRST_USER = 1,

	
	/**
     * The client attempted to reconnect and got a failure that requires managed reconnect.
     */
	RESULT_RECONNECT_REQUIRED = 10001,
	
	/**
     * The user failed to sign in.
     */
	RESULT_SIGN_IN_FAILED = 10002,
	

	RESULT_LICENSE_FAILED = 10003,
	
	/**
     * The Game App ID doesn't match the executing certificate's package name,
     * or the game does not have its state flipped to 'PUBLISHED' in the
     * Developer Console.  Only game and package name configured for the
     * Application ID may use that Application ID.
     */
	RESULT_APP_MISCONFIGURED = 10004,
	
	/**
     * You've left a room for which you're still registered with Google Play
     * Games.  Either call showWaitingRoom() to get back into the room, or call
     * leaveRoom() to fully leave the room.
     */
	RESULT_LEFT_ROOM = 10005,
	
	/**
     * There was a problem with the network, causing an invitation to be declined
     * automatically by the service.
     */
	RESULT_NETWORK_FAILURE = 10006,
	
	/**
     * A request to send an invitation failed.  This failure is typically
     * returned when the user cannot send invitations at the present time.
     */
	RESULT_SEND_REQUEST_FAILED = 10007,
	
	/**
     * Attempting to show the waiting room or leave the current room failed
     * because the room is invalid.
     */
	RESULT_INVALID_ROOM = 10008
	
	
}
