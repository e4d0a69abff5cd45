// Stand-in for UnityEngine's built-in components (Unity engine): Camera, Canvas, CanvasGroup, Animator, Animation,
// Rigidbody, Collision, Renderer, MeshRenderer, ParticleSystem. They hold state only:
// there is no renderer, animation or physics simulation.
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
    }

    public sealed class Canvas : Behaviour
    {
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }
        public bool overrideSorting { get; set; }
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool blocksRaycasts { get; set; } = true;
    }

    public class Animator : Behaviour
    {
        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) { }
    }

    public sealed class Animation : Behaviour
    {
        public bool Play() => true;
        public bool Play(string animation) => true;
        public void Stop() { }
    }

    /// State only: AddForce changes the velocity, nothing moves the body.
    public sealed class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public bool isKinematic { get; set; }

        // A force over one physics step, on a body of unit mass.
        public void AddForce(Vector3 force)
        {
            if (isKinematic) return;
            velocity += force * Time.fixedDeltaTime;
        }
        public void Sleep() { velocity = Vector3.zero; }
    }

    /// The argument of OnCollisionEnter: what the receiving object touched.
    public class Collision
    {
        readonly GameObject m_Other;
        public Collision(GameObject other) { m_Other = other; }

        public GameObject gameObject => m_Other;
    }

    public class Renderer : Component
    {
        Material m_Instance;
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
        public bool isPlaying => Time.s_Time < m_PlayedUntil;
        public int particleCount => isPlaying ? 10 : 0;

        public void Play() => Play(true);
        public void Play(bool withChildren)
        {
            m_PlayedUntil = Time.s_Time + duration;
            if (withChildren) foreach (var p in GetComponentsInChildren<ParticleSystem>(true)) if (p != this) p.Play(false);
        }
    }
}
