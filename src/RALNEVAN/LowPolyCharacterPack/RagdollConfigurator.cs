namespace RALNEVAN.LowPolyCharacterPack
{
    using UnityEngine;

    public class RagdollConfigurator : MonoBehaviour
    {
        public float massMultiplier = 6.0f;
        /// <summary>
        /// Loop through all child Transforms, enable joint projection and scale rigidbody masses.
        /// </summary>
        void Start()
        {
            ChangeAllChildJoints(this.transform);
        }

        public void ChangeAllChildJoints(Transform src)
        {
            if (src.GetComponent<CharacterJoint>())
            {
                src.GetComponent<CharacterJoint>().enableProjection = true;
            }

            if (src.GetComponent<Rigidbody>())
            {
                src.GetComponent<Rigidbody>().mass = massMultiplier * src.GetComponent<Rigidbody>().mass;
            }

            //Loop through each Transform in the Transform the script is attached to
            foreach (Transform child in src)
            {
                ChangeAllChildJoints(child);
            }

        }
    }
}
