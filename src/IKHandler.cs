/*
 * Pulls the character's feet and hands toward four scene transforms during Unity's IK pass. All
 * four use one shared weight, and Start caches the Animator that OnAnimatorIK later drives.
 */
using UnityEngine;

public class IKHandler : MonoBehaviour {

    Animator anim;

    public Transform leftIKTarget;
    public Transform rightIKTarget;
    public Transform leftHandTarget;
    public Transform rightHandTarget;

    /// <summary>
    /// Blends between the animated pose at 0 and the target positions at 1, for all four goals.
    /// </summary>
    public float ikWeight;

    // Use this for initialization
    void Start () {
        anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
	}

    void OnAnimatorIK()
    {
        
        anim.SetIKPositionWeight(AvatarIKGoal.LeftFoot, ikWeight);
        anim.SetIKPositionWeight(AvatarIKGoal.RightFoot, ikWeight);
        anim.SetIKPosition(AvatarIKGoal.LeftFoot, leftIKTarget.position);
        anim.SetIKPosition(AvatarIKGoal.RightFoot, rightIKTarget.position);

        anim.SetIKPositionWeight(AvatarIKGoal.LeftHand, ikWeight);
        anim.SetIKPositionWeight(AvatarIKGoal.RightHand, ikWeight);
        anim.SetIKPosition(AvatarIKGoal.LeftHand, leftHandTarget.position);
        anim.SetIKPosition(AvatarIKGoal.RightHand, rightHandTarget.position);
    }
}
