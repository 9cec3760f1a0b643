/*
 * Request action kinds numbered 0 to 3, with Undefined as 3.
 */
using UnityEngine;

public enum FB_RequestActionType {
	Send, 
	AskFor,
	Turn,
	Undefined
}
