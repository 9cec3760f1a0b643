/*
 * Package delivery codes set explicitly: RELIABLE is 0, UNRELIABLE is 1.
 */
using UnityEngine;

public enum GP_RTM_PackageType {
	
	RELIABLE = 0,
	UNRELIABLE = 1,

}
