/*
 * Request state of Pending (0) or Deleted (1), implicitly numbered.
 */
using UnityEngine;

public enum FB_AppRequestState {
	Pending,
	Deleted
}
