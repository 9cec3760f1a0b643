/*
 * Lowercase size names large, normal, small and square, numbered 0 to 3.
 */
using UnityEngine;

public enum FB_ProfileImageSize {
	large,
	normal,
	small,
	square
}
