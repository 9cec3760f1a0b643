/*
 * Status codes are fixed and non-sequential, for example SERVICE_UPDATING is 18.
 */
using UnityEngine;

public enum GP_PlayServicesStatus {

	SUCCESS = 0,
	SERVICE_MISSING = 1,
	SERVICE_UPDATING = 18,
	SERVICE_VERSION_UPDATE_REQUIRED = 2,
	SERVICE_DISABLED = 3,
	SERVICE_INVALID = 9
}
