// Engine stand-in: Unity's built-in components and assets as plain data holders. Nothing is drawn,
// simulated or animated; a sound that starts is printed with its clip's name while
// AudioListener.volume is above 0.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object { }
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Sprite : Object { }
    public class Collider : Component { }
    public class RectTransform : Component { public Vector2 anchoredPosition; }
    public class Camera : Component { public float far = 1000; }
    public class Rigidbody : Component { public float mass = 1; public bool freezeRotation; }
    public class CharacterJoint : Component { public bool enableProjection; }
    public class Material : Object { public Texture mainTexture; }
    public class SkinnedMeshRenderer : Component { public Material material; }

    public class Mesh : Object
    {
        public Vector3[] vertices;
        public int[] triangles;
        public Vector2[] uv, uv2;
        public HideFlags hideFlags;
    }

    public enum HideFlags { None = 0, DontSave = 52 }
    public enum AvatarIKGoal { LeftFoot, RightFoot, LeftHand, RightHand }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop, playOnAwake = true;
        public float volume = 1;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true until Stop here, while Unity clears it when a non-looping clip
        /// ends.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
            PlayOneShot(clip);
        }

        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip sound)
        {
            if (AudioListener.volume > 0)
                Console.WriteLine("Sound " + sound?.name);
        }
    }

    public class Animation : Component
    {
        string playing;
        /// <summary>
        /// Play always returns true and IsPlaying stays true until another Play, while Unity
        /// returns false for a missing clip and ends non-looping clips.
        /// </summary>
        public bool Play(string animation)
        {
            playing = animation;
            return true;
        }
        public bool IsPlaying(string animation) => playing == animation;
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<AvatarIKGoal, Vector3> ikPositions = new Dictionary<AvatarIKGoal, Vector3>();
        readonly Dictionary<AvatarIKGoal, float> ikWeights = new Dictionary<AvatarIKGoal, float>();
        public float speed = 1;
        public bool applyRootMotion;

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
        /// <summary>
        /// Play does nothing in this stub, unlike Unity, which switches the Animator to the named
        /// state.
        /// </summary>
        public void Play(string stateName) { }
        public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) => ikPositions[goal] = goalPosition;
        public void SetIKPositionWeight(AvatarIKGoal goal, float value) => ikWeights[goal] = value;
        public Vector3 GetIKPosition(AvatarIKGoal goal) => ikPositions.TryGetValue(goal, out var v) ? v : Vector3.zero;
        public float GetIKPositionWeight(AvatarIKGoal goal) => ikWeights.TryGetValue(goal, out var v) ? v : 0;
    }
}
