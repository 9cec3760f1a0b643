namespace RALNEVAN.LowPolyCharacterPack
{
    using UnityEngine;

    public class Rotator : MonoBehaviour
    {

        public Vector3 rotationVector = Vector3.zero;
        // Update is called once per frame
        void Update()
        {
            transform.Rotate(rotationVector * Time.deltaTime);
        }
    }
}
