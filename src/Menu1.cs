/*
 * Declares an empty component type that GameManager's menu fields refer to.
 */
using UnityEngine;

public class Menu1 : MonoBehaviour {
}
