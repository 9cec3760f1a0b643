/*
 * Achievement states numbered 0 to 2: unlocked, revealed, then hidden.
 */
using UnityEngine;

public enum GPAchievementState {
	STATE_UNLOCKED,
	STATE_REVEALED,
	STATE_HIDDEN
}
