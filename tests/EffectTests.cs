using System;
using System.Linq;
using RALNEVAN.LowPolyCharacterPack;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EffectTests : World
{
    /// <summary>
    /// Distance of d from zero on the circle, from 0 to 180. For example, d = 350 gives (350 + 540)
    /// % 360 = 170, then 170 − 180 = −10, so 10; d = −10 also gives 10.
    /// </summary>
    static float Angle(float d) => Math.Abs((d % 360 + 540) % 360 - 180);

    static void Mouse(float x, float y)
    {
        EngineHost.SetAxis("Mouse X", x);
        EngineHost.SetAxis("Mouse Y", y);
        Step();
    }

    static void Turned(Transform t, float x, float y)
    {
        var e = t.localEulerAngles;
        // Sums the error on all three axes, with z expected to be 0, so a small drift on each axis
        // can still fail the check.
        Assert.True(Angle(e.x - x) + Angle(e.y - y) + Angle(e.z) < 0.01f, e + "");
    }

    [Fact]
    public void CamerasFollowTheirWaypoints()
    {
        Load(2);
        var fly = Find<CameraAngel>();
        var t = fly.transform;
        var w = fly.Waypoint.Select(p => p.position).ToArray();
        var horse = Find<Rotator>().transform;
        var y = horse.localEulerAngles.y;
        // Two seconds of play is 60 frames of 1/30 s.
        EngineHost.Run(2);
        Assert.Equal(y + 60, horse.localEulerAngles.y, 2);
        // These two checks together put the camera on the segment from the first waypoint to the
        // second, one unit along it.
        Assert.Equal(1, Vector3.Distance(w[0], t.position), 3);
        Assert.Equal(Vector3.Distance(w[0], w[1]) - 1, Vector3.Distance(t.position, w[1]), 3);
        // The camera's local forward (z) axis, turned to world space, must point at the target.
        Assert.True(Vector3.Distance(t.rotation * new Vector3(0, 0, 1), (fly.Target.position - t.position).normalized) < 0.01f);
        var p = t.position;
        // Steps until one frame moves the camera more than 0.1, which is a jump, giving up after
        // 1500 frames. p holds the position just before that frame.
        for (int f = 0; f < 1500 && Vector3.Distance(p, t.position) < 0.1f; f++)
        {
            p = t.position;
            Step();
        }
        Assert.True(Vector3.Distance(p, t.position) > 0.1f);
        Assert.True(Vector3.Distance(p, w[^1]) < 1.1f); // the last waypoint is reached before the jump
        Assert.Contains(w, x => Vector3.Distance(x, t.position) < 0.001f);

        var o = Find<RotateCamera>();
        var s = "";
        // Records each waypoint index as the orbiting camera comes within one unit of it, skipping
        // repeats of the same index, so s reads as the visiting order.
        for (int f = 0; f < 1800; f++)
        {
            Step();
            for (int k = 0; k < 4; k++)
                if (Vector3.Distance(o.transform.position, o.Waypoint[k].position) < 1 && !s.EndsWith(k + ""))
                    s += k;
        }
        Assert.Contains("30", s);
        // s must be a run of the cycle 0, 1, 2, 3, and "30" shows that it wrapped around.
        Assert.Contains(s, "0123012301230");
    }

    [Fact]
    public void MouseLookTurnsWithTheMouse()
    {
        var l = new[] { MouseLook.RotationAxes.MouseXAndY, MouseLook.RotationAxes.MouseX, MouseLook.RotationAxes.MouseY }
            .Select(a => { var m = new GameObject("x").AddComponent<MouseLook>(); m.axes = a; return m.transform; }).ToArray();
        Mouse(1, 2);
        // After one frame with x = 1 and y = 2, the combined look has pitch −30 and yaw 15. Each
        // single-axis look keeps only its own part.
        Turned(l[0], -30, 15);
        Turned(l[1], 0, 15);
        Turned(l[2], -30, 0);
        Mouse(1, 9); // pitch 165 clamps to 60
        Turned(l[0], -60, 30);
        Turned(l[1], 0, 30);
        Turned(l[2], -60, 0);
        Mouse(0, -9); // 60 - 135 clamps to -60
        // Pitch swings from −60 to the opposite limit, while yaw stays at 30 because x is 0.
        Turned(l[0], 60, 30);
        Turned(l[2], 60, 0);
    }

    [Fact]
    public void RiderLimbsReachTheirTargets()
    {
        Load(3);
        var ik = Find<IKHandler>();
        ik.ikWeight = 0.4f;
        var limbs = new[] { (ik.leftIKTarget, AvatarIKGoal.LeftFoot), (ik.rightIKTarget, AvatarIKGoal.RightFoot), (ik.leftHandTarget, AvatarIKGoal.LeftHand), (ik.rightHandTarget, AvatarIKGoal.RightHand) };
        for (int i = 0; i < 4; i++)
            limbs[i].Item1.localPosition = new Vector3(i, 1, 0);
        // One frame sends OnAnimatorIK to the behaviour, and the Animator then holds each goal at
        // its target's world position with the set weight.
        Step();
        var a = ik.GetComponent<Animator>();
        foreach (var (t, g) in limbs)
        {
            Assert.Equal(t.position, a.GetIKPosition(g));
            Assert.Equal(0.4f, a.GetIKPositionWeight(g));
        }
    }

    [Fact]
    public void RagdollProjectsJointsAndScalesMasses()
    {
        // Called outside a frame, so the scene is built at once, without waiting for a Step.
        Application.LoadLevel(3);
        var bones = new[] { "Hips", "Spine", "Head" }.Select(Named).ToArray();
        for (int i = 0; i < 3; i++)
            bones[i].GetComponent<Rigidbody>().mass = i + 1;
        Step();
        for (int i = 0; i < 3; i++)
        {
            // Masses of 1, 2 and 3 come back as 6, 12 and 18.
            Assert.Equal(6 * (i + 1), bones[i].GetComponent<Rigidbody>().mass);
            Assert.True(bones[i].GetComponent<CharacterJoint>().enableProjection);
        }
    }

    [Fact]
    public void UiEffectsAnimateHideAndPlay()
    {
        Load(2);
        var img = Find<ChangeSprites>().GetComponent<Image>();
        // The part of the sprite name after its first seven characters identifies the frame.
        var s = img.sprite.name[7..];
        for (int f = 0; f < 27; f++)
        {
            Step();
            var c = img.sprite.name[7..];
            if (!s.EndsWith(c))
                s += c;
        }
        // Over 27 frames the image cycles through four sprites three times.
        Assert.Equal("123412341234", s);
        Assert.Equal("Sound buy", Output(() => Find<AudioPlay>().Playsound(1)).Trim());
        Assert.Equal("Sound whoosh", Output(() => Find<SoundEffects>().PlayClip(0)).Trim());
        Load(3);
        var v = Named("BoostVerdict");
        for (int k = 0; k < 2; k++)
        {
            v.SetActive(true);
            // 27 frames leave it visible, and 6 more hide it. The second pass shows the same
            // timing again after it is reactivated.
            EngineHost.Run(0.9f);
            Assert.True(v.activeSelf);
            EngineHost.Run(0.2f);
            Assert.False(v.activeSelf);
        }
    }

    [Fact]
    public void QuadMeshesSplitAndAreReused()
    {
        RALNEVANQuads.Cleanup();
        var m = RALNEVANQuads.GetMeshes(150, 100);
        // 150 × 100 = 15000 quads are split into meshes of 10833 and 4167 quads, each quad with 4
        // vertices and 6 triangle indices.
        Assert.Equal(new[] { 10833 * 4, 4167 * 4, 10833 * 6, 4167 * 6 }, m.Select(x => x.vertices.Length).Concat(m.Select(x => x.triangles.Length)));
        Assert.Equal(15000, m.SelectMany(x => x.vertices).Distinct().Count());
        // The reversed dimensions return the same cached array.
        Assert.Same(m, RALNEVANQuads.GetMeshes(100, 150));
        var n = RALNEVANQuads.GetMeshes(10, 10);
        Assert.NotSame(m, n);
        Assert.Equal(400, n.Single().vertices.Length);
        RALNEVANQuads.Cleanup();
        // After Cleanup the mesh reads false through Object's bool conversion, as destroyed.
        Assert.False((bool)n[0]);
    }
}
