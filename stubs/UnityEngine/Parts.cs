// Stand-in for the game engine's physics, animation, sound, particle and UI components. Nothing is
// simulated: they keep what the scripts give them so that the start and the tests can read it back.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 force;

        public void AddForce(Vector2 force)
        {
            this.force += force;
        }
    }

    public class Animator : Behaviour
    {
        private Dictionary<string, bool> _bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => _bools[name] = value;
        public bool GetBool(string name) => _bools.TryGetValue(name, out bool v) && v;
    }

    public class AudioSource : Behaviour
    {
        public int plays;

        public void Play() => plays++;
    }

    public class ParticleSystem : Component
    {
        public struct Particle
        {
            public Vector3 position, velocity;
            public Color startColor;
        }

        private Particle[] _particles = new Particle[0];

        public int particleCount => _particles.Length;

        public int GetParticles(Particle[] particles)
        {
            int count = Math.Min(particles.Length, _particles.Length);
            Array.Copy(_particles, particles, count);
            return count;
        }

        public void SetParticles(Particle[] particles, int size)
        {
            _particles = new Particle[size];
            Array.Copy(particles, _particles, size);
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public float fillAmount = 1f;
    }

    public class Text : Behaviour
    {
        public string text = string.Empty;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// What builds each scene; the start registers them, as the engine's scene files would be.
        /// </summary>
        public static Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static bool loading;

        /// <summary>
        /// Destroys every object not kept by DontDestroyOnLoad, builds the scene, then wakes its objects.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            foreach (GameObject go in GameObject.all.ToArray())
                if (go.transform.parent == null && !go.kept)
                    Object.Destroy(go);
            int first = GameObject.all.Count;
            loading = true;
            builders[sceneName]();
            loading = false;
            foreach (GameObject go in GameObject.all.GetRange(first, GameObject.all.Count - first))
                if (go.transform.parent == null && go.activeSelf)
                    go.Activate();
        }
    }
}
