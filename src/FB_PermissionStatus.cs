/*
 * Permission status of Granted (0) or Declined (1), implicitly numbered.
 */
using UnityEngine;

public enum FB_PermissionStatus  {
	Granted,
	Declined
}
