// Stand-in for UnityEngine's built-in components (Unity engine): Camera, Canvas, CanvasGroup, Animator, Animation,
// Rigidbody, Collider, SphereCollider, Collision, Renderer, MeshRenderer, ParticleSystem. They hold state only:
// there is no renderer, animation or physics simulation.
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        /// The first enabled camera in the scene tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (var c in Engine.LiveComponents())
                    if (c is Camera cam && cam.enabled && cam.CompareTag("MainCamera")) return cam;
                return null;
            }
        }

        public float fieldOfView { get; set; } = 60f;
        public RenderTexture targetTexture { get; set; }
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
    }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }
        public bool overrideSorting { get; set; }
        public float planeDistance { get; set; } = 100f;
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool blocksRaycasts { get; set; } = true;
        public bool interactable { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> m_Params = new Dictionary<string, object>();
        /// The state last asked for with Play (for inspection).
        public string playingState { get; private set; }
        public float speed { get; set; } = 1f;

        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) { playingState = stateName; }
        public void SetTrigger(string name) { m_Params[name] = true; }
        public void ResetTrigger(string name) { m_Params.Remove(name); }
        public void SetBool(string name, bool value) { m_Params[name] = value; }
        public bool GetBool(string name) => m_Params.TryGetValue(name, out var v) && v is bool b && b;
    }

    public sealed class Animation : Behaviour
    {
        public string playingClip { get; private set; }
        public bool isPlaying => playingClip != null;
        public bool Play() { playingClip = ""; return true; }
        public bool Play(string animation) { playingClip = animation ?? ""; return true; }
        public void Stop() { playingClip = null; }
    }

    public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }

    /// State only: AddForce changes the velocity, nothing moves the body.
    public sealed class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public bool sleeping { get; private set; }

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (isKinematic) return;
            float m = mass > 0 ? mass : 1f;
            switch (mode)
            {
                case ForceMode.Force: velocity += force * (Time.fixedDeltaTime / m); break;
                case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
                case ForceMode.Impulse: velocity += force / m; break;
                default: velocity += force; break;
            }
            sleeping = false;
        }
        public void Sleep() { velocity = angularVelocity = Vector3.zero; sleeping = true; }
        public void WakeUp() { sleeping = false; }
        public bool IsSleeping() => sleeping;
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>(true);
    }

    public sealed class SphereCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
        public Vector3 center { get; set; }
    }

    /// The argument of OnCollisionEnter: what the receiving object touched.
    public class Collision
    {
        readonly GameObject m_Other;
        public Collision() { }
        public Collision(GameObject other) { m_Other = other; }

        public GameObject gameObject => m_Other;
        public Transform transform => m_Other != null ? m_Other.transform : null;
        public Collider collider => m_Other != null ? m_Other.GetComponent<Collider>() : null;
        public Rigidbody rigidbody => m_Other != null ? m_Other.GetComponent<Rigidbody>() : null;
        public Vector3 relativeVelocity { get; set; }
    }

    public class Renderer : Component
    {
        Material m_Instance;
        public bool enabled { get; set; } = true;
        public Material sharedMaterial { get; set; }
        /// Like Unity: the first read makes a per-renderer copy of the shared material.
        public Material material
        {
            get
            {
                if (m_Instance == null && sharedMaterial != null) m_Instance = sharedMaterial = new Material(sharedMaterial);
                return sharedMaterial;
            }
            set { sharedMaterial = m_Instance = value; }
        }
    }

    public sealed class MeshRenderer : Renderer { }

    /// A played system "emits" for `duration` seconds of game time (no simulation).
    public sealed class ParticleSystem : Component
    {
        double m_PlayedUntil = -1;
        public float duration { get; set; } = 1f;
        public bool loop { get; set; }
        public bool isPlaying => loop ? m_PlayedUntil >= 0 : Time.s_Time < m_PlayedUntil;
        public bool isStopped => !isPlaying;
        public int particleCount => isPlaying ? 10 : 0;

        public void Play() => Play(true);
        public void Play(bool withChildren)
        {
            m_PlayedUntil = Time.s_Time + duration;
            if (withChildren) foreach (var p in GetComponentsInChildren<ParticleSystem>(true)) if (p != this) p.Play(false);
        }
        public void Stop() => Stop(true);
        public void Stop(bool withChildren)
        {
            m_PlayedUntil = -1;
            if (withChildren) foreach (var p in GetComponentsInChildren<ParticleSystem>(true)) if (p != this) p.Stop(false);
        }
    }
}
