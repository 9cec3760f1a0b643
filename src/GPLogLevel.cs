/*
 * Log levels rising from VERBOSE (0) to ERROR (3).
 */
using UnityEngine;

public enum GPLogLevel {
	VERBOSE,
	INFO,
	WARNING,
	ERROR
}
