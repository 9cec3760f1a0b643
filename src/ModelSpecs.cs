/*
 * Attaches an integer Worth value to a GameObject as a component.
 */
using UnityEngine;

public class ModelSpecs : MonoBehaviour {

    public int Worth;
}
