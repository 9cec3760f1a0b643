/*
 * Connection states numbered 0 to 3, unconfigured through connected.
 */
using UnityEngine;

public enum GPConnectionState {
	STATE_UNCONFIGURED,
	STATE_DISCONNECTED,
	STATE_CONNECTING,
	STATE_CONNECTED
}
