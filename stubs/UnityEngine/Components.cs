/*
 * Stand-in for the game engine's built-in components and assets (UnityEngine): colliders,
 * rigidbodies, animation, audio, rendering, the camera and shader keywords. They keep what is set
 * on them; audio prints a [sound] line. Nothing is drawn, animated or simulated.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        /// <summary>The radius of the sphere that Physics.Raycast takes for every collider.</summary>
        internal const float Radius = 1f;
    }

    public class CapsuleCollider : Collider
    {
        public int direction = 1;
        public Vector3 center;
        public float height = 2f;
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        /// <summary>The sum of the forces added.</summary>
        public Vector3 force;
        public void AddForce(Vector3 force) => this.force += force;
    }

    public class Animator : Behaviour
    {
        /// <summary>The parameters and layer weights set, by name.</summary>
        public readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public void SetBool(string name, bool value) => values[name] = value;
        public void SetTrigger(string name) => values[name] = "triggered";
        public void SetLayerWeight(int layerIndex, float weight) => values["layer " + layerIndex] = weight;
    }

    public class Animation : Behaviour
    {
        /// <summary>The name of the clip played last.</summary>
        public string played;

        public bool Play(string animation)
        {
            played = animation;
            return true;
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public void Play() => Console.WriteLine("[sound] " + clip?.name);
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("[sound] " + clip?.name);
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class Texture : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();
        public Texture mainTexture;
        public Vector4 GetVector(string name) => properties.TryGetValue(name, out var v) ? (Vector4)v : default;
        public float GetFloat(string name) => properties.TryGetValue(name, out var v) ? (float)v : 0f;
        public void SetVector(string name, Vector4 value) => properties[name] = value;
        public void SetFloat(string name, float value) => properties[name] = value;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
        public Material sharedMaterial { get => material; set => material = value; }
    }

    public class SkinnedMeshRenderer : Renderer { }

    public class LineRenderer : Renderer
    {
        public readonly Vector3[] positions = new Vector3[2];
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
    }

    public class ParticleSystem : Component { }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public static class Shader
    {
        static readonly HashSet<string> keywords = new HashSet<string>();
        public static void EnableKeyword(string keyword) => keywords.Add(keyword);
        public static void DisableKeyword(string keyword) => keywords.Remove(keyword);
        public static bool IsKeywordEnabled(string keyword) => keywords.Contains(keyword);
    }
}
