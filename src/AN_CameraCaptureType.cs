/*
 * Chooses between a thumbnail capture and a full-size photo capture.
 */
using UnityEngine;

public enum AN_CameraCaptureType {
	Thumbnail,
	FullSizePhoto
}
