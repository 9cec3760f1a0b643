/*
 * HTTP verbs GET, POST and DELETE, implicitly numbered 0 to 2.
 */
using UnityEngine;

public enum FB_HttpMethod {
	GET,
	POST,
	DELETE
}
