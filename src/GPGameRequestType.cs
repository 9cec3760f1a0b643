/*
 * Request type codes: gift is 1 and wish is 2.
 */
using UnityEngine;

public enum GPGameRequestType {
	TYPE_GIFT = 1,
	TYPE_WISH = 2
}
