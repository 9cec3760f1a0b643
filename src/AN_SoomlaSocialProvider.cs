/*
 * Social provider codes fixed at 1 to 4, so 0 has no member.
 */
using UnityEngine;

public enum AN_SoomlaSocialProvider {
	FACEBOOK = 1,
	TWITTER = 2,
	GOOGLE = 3,
	INSTAGRAM = 4
}
