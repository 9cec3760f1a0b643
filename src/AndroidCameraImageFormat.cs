/*
 * Image format choice of JPG (0) or PNG (1), implicitly numbered.
 */
using UnityEngine;

public enum AndroidCameraImageFormat {
	JPG,
	PNG
}
