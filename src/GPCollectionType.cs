/*
 * Collection scope of GLOBAL (0) or FRIENDS (1), implicitly numbered.
 */
using UnityEngine;

public enum GPCollectionType  { 
	GLOBAL,
	FRIENDS
}
