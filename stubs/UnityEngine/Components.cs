// Stand-in for the Unity engine's built-in components. None simulates physics or renders: each does
// its one visible thing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
    }

    public class BoxCollider : Collider
    {
    }

    public class CharacterController : Collider
    {
        /// <summary>
        /// This only shifts the transform. Nothing blocks the motion and nothing is returned, while
        /// the engine's Move stops at colliders and returns collision flags.
        /// </summary>
        public void Move(Vector3 motion) => transform.position += motion;
    }

    public enum ForceMode
    {
        Force,
        Impulse
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity;
        public float mass = 1;

        public void AddForce(Vector3 force) => AddForce(force, ForceMode.Force);

        /// <summary>
        /// Velocity changes at once and isKinematic is never checked. In the engine, forces act in
        /// the physics step and kinematic bodies ignore them.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode)
        {
            velocity += mode == ForceMode.Impulse ? force / mass : force * Time.deltaTime / mass;
        }
    }

    // Keeps its parameters and the state played.
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> _bools = new Dictionary<string, bool>();
        private readonly Dictionary<string, float> _floats = new Dictionary<string, float>();
        public string playedState;

        public void SetBool(string name, bool value) => _bools[name] = value;
        public bool GetBool(string name) => _bools.TryGetValue(name, out var v) && v;
        public void SetFloat(string name, float value) => _floats[name] = value;
        public float GetFloat(string name) => _floats.TryGetValue(name, out var v) ? v : 0;
        public void SetTrigger(string name) => _bools[name] = true;
        public void Play(string stateName) => playedState = stateName;
    }

    // Keeps its name and colours.
    public class Material : Object
    {
        private readonly Dictionary<string, Color> _colors = new Dictionary<string, Color>();

        public Material(string name)
        {
            this.name = name;
        }

        private Material() : this("Material")
        {
        }

        public void SetColor(string name, Color value) => _colors[name] = value;
        public Color GetColor(string name) => _colors.TryGetValue(name, out var c) ? c : default;
    }

    public class Sprite : Object
    {
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] materials = new Material[0];

        public Material material
        {
            // The array's first entry comes back as it is, with no per-renderer copy made, unlike
            // the engine's material getter.
            get => materials.Length > 0 ? materials[0] : null;
            set
            {
                if (materials.Length == 0)
                {
                    materials = new Material[1];
                }
                materials[0] = value;
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
    }

    public class LineRenderer : Renderer
    {
    }

    public class ParticleSystem : Component
    {
    }

    public class RectTransform : Transform
    {
    }
}

namespace UnityEngine.AI
{
    // Walks its transform straight to the destination at its speed each frame (no path finding).
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float acceleration = 8;
        public Vector3 destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        private void Awake() => destination = transform.position;

        private void Update() =>
            transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
    }

    public class NavMeshObstacle : Behaviour
    {
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    [System.Serializable]
    public class UnityEvent
    {
        private readonly List<UnityAction> _listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => _listeners.Add(call);
        public void RemoveListener(UnityAction call) => _listeners.Remove(call);

        public void Invoke()
        {
            foreach (var l in _listeners.ToArray())
            {
                l();
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public float fillAmount;
        public Sprite sprite;
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        [System.Serializable]
        public class ButtonClickedEvent : Events.UnityEvent
        {
        }
    }
}
