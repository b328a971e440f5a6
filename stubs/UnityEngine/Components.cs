// Stand-in for Unity's audio, camera, rendering, particle, physics and input parts: they hold state (free rigid bodies move in PlayerLoop), nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float depth, orthographicSize = 5;
        public Rect rect = new Rect(0, 0, 1, 1);

        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera c in Object.FindObjectsOfType(typeof(Camera)))
                    if (c.enabled && c.tag == "MainCamera") return c;
                return null;
            }
        }

        public static Camera mainCamera { get { return main; } }
    }

    public sealed class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        bool playing;
        float startedAt;

        /// <summary>Playing from Play() until Stop()/Pause(), or until a non-looping clip's length of real time has passed.</summary>
        public bool isPlaying
        {
            get { return playing && (loop || clip == null || clip.length <= 0 || Time.realtimeSinceStartup - startedAt < clip.length); }
        }

        public void Play() { playing = true; startedAt = Time.realtimeSinceStartup; }
        public void Stop() { playing = false; }
        public void Pause() { playing = false; }
    }

    public class Texture : Object { }
    public class RenderTexture : Texture { }

    public class Shader : Object
    {
        static readonly HashSet<string> keywords = new HashSet<string>();
        public static void EnableKeyword(string keyword) { keywords.Add(keyword); }
        public static void DisableKeyword(string keyword) { keywords.Remove(keyword); }
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();

        public Material() { }

        public Material(Material source)
        {
            name = source.name;
            color = source.color;
            floats = new Dictionary<string, float>(source.floats);
            vectors = new Dictionary<string, Vector4>(source.vectors);
        }

        public Color color { get; set; } = Color.white;
        public float GetFloat(string propertyName) { float v; floats.TryGetValue(propertyName, out v); return v; }
        public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }
        public void SetVector(string propertyName, Vector4 vector) { vectors[propertyName] = vector; }
    }

    public static class Graphics
    {
        /// <summary>Nothing is drawn.</summary>
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
    }

    public class Renderer : Component
    {
        Material instance;
        public Material sharedMaterial { get; set; }

        /// <summary>This renderer's own copy of the shared material, made on first use (a blank one if none is shared).</summary>
        public Material material
        {
            get
            {
                if (instance == null)
                {
                    // The copy keeps the shared material's name; in Unity the instance's name
                    // gains " (Instance)".
                    instance = sharedMaterial != null ? new Material(sharedMaterial) : new Material { name = "Default-Material" };
                    sharedMaterial = instance;
                }
                return instance;
            }
            set { instance = value; sharedMaterial = value; }
        }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class ParticleEmitter : Component
    {
        public bool emit = true;
        public int particleCount { get; private set; }
        public void Emit() { particleCount++; }
    }

    public sealed class Animation : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Play always sets isPlaying and nothing clears it; Unity's Animation.Play returns whether
        /// it started, and isPlaying turns false when the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
    }

    public sealed class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Nothing clears isPlaying here; Unity's ParticleSystem turns it false once a non-looping
        /// system has finished.
        /// </summary>
        public void Play() { isPlaying = true; }
    }

    public sealed class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public float mass = 1, drag, angularDrag = 0.05f;
        public bool isKinematic;

        /// <summary>The force's change of velocity over one physics step (the turning part is not simulated).</summary>
        public void AddForceAtPosition(Vector3 force, Vector3 position)
        {
            // The velocity changes at once here; Unity applies a ForceMode.Force force during the
            // next physics step.
            if (!isKinematic) velocity += force * (Time.fixedDeltaTime / mass);
        }
    }

    public class Joint : Component
    {
        public Rigidbody connectedBody;
        public Vector3 anchor, axis = Vector3.right;
    }

    public class HingeJoint : Joint { }

    public class Collider : Component { }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    }

    public static class SystemInfo
    {
        public static bool supportsImageEffects { get { return true; } }
        public static bool supportsRenderTextures { get { return true; } }
    }

    public static class Input
    {
        /// <summary>Set by the runner.</summary>
        public static Vector3 acceleration { get; set; }
    }

    public struct LayerMask
    {
        static readonly string[] names = new string[32];

        static LayerMask()
        {
            string[] fixedNames = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null,
                "UI1", "UI2", "UI3", "UI4", "UI5", "3D1", "3D2", "3D3", "3D4", "3D5", "Effect" };
            Array.Copy(fixedNames, names, fixedNames.Length);
        }

        public static int NameToLayer(string layerName) { return Array.IndexOf(names, layerName); }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type requiredComponent) { type = requiredComponent; }
    }

    public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    public sealed class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
    public sealed class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
}
