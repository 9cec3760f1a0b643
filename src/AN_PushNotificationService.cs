/*
 * Push service choice of Google, OneSignal or Parse, implicitly numbered 0 to 2.
 */
using UnityEngine;

public enum AN_PushNotificationService {
	Google,
	OneSignal,
	Parse
}
