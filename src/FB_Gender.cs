/*
 * Gender values fixed at 1 and 2, so 0 has no member.
 */
using UnityEngine;

public enum FB_Gender {
	Male = 1,
	Female = 2
}
