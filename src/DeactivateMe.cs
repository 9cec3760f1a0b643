/*
 * Turns its GameObject off one scaled second after each enable, if it is still active in the
 * hierarchy.
 */
using UnityEngine;

public class DeactivateMe : MonoBehaviour
{
    private void OnEnable()
    {
        Invoke("Deactivate", 1);
    }

    void Deactivate()
    {

        if (gameObject.activeInHierarchy)
        {

            gameObject.SetActive(false);
        }
    }
}
