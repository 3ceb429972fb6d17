// Stand-in for the Unity engine, not the real thing: the objects and components that src/ and the
// example host use, with only the members they call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

        // A destroyed object compares equal to null, as in Unity, so cached instances are found anew
        // after a scene is replaced.
        public static implicit operator bool(Object o) => !IsNull(o);
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);
        public override int GetHashCode() => base.GetHashCode();

        public static T FindObjectOfType<T>() where T : Object => EngineLoop.ActiveComponents().OfType<T>().FirstOrDefault();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = Attach(new Transform());
            EngineLoop.objects.Add(this);
        }

        public Transform transform { get; }
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes here: Unity also calls OnEnable and OnDisable on the object's
        /// scripts, and this stub never does.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new() => Attach(new T());

        T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Calls the named method on every MonoBehaviour of this object, as a scene event does. A
        /// method with one parameter gets value.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
            {
                var method = EngineLoop.Method(behaviour, methodName);
                if (method == null) continue;
                received = true;
                EngineLoop.Call(behaviour, method, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            if (!received) Debug.Log("SendMessage " + methodName + " has no receiver on " + name);
        }

        public static GameObject Find(string name) =>
            EngineLoop.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            EngineLoop.objects.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public enum Space { World, Self }

    /// <summary>
    /// Position and rotation are world values; a parent only orders children and passes on its
    /// active state.
    /// </summary>
    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        internal Transform() { }

        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Transform GetChild(int index) => children[index];

        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self) =>
            rotation = relativeTo == Space.World ? Quaternion.Euler(eulers) * rotation : rotation * Quaternion.Euler(eulers);

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
    }

    public class Material : Object
    {
        public Color color { get; set; } = Color.white;
    }

    public class Renderer : Component
    {
        Material own;

        /// <summary>Each renderer has a material of its own.</summary>
        public Material material
        {
            get => own ??= new Material();
            set => own = value;
        }
    }

    public class Mesh : Object
    {
        public Bounds bounds { get; set; }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh { get; set; }
    }

    /// <summary>An axis-aligned box of the given size, centred on the object's position.</summary>
    public class Collider : Component
    {
        public Vector3 size = Vector3.one;
    }

    public class CharacterController : Collider
    {
        /// <summary>Moves along x and z by speed times the frame time.</summary>
        public bool SimpleMove(Vector3 speed)
        {
            // Unity's SimpleMove applies gravity, stops at colliders and returns whether the
            // character is grounded. This stub adds no gravity, ignores every collider and always
            // returns true.
            transform.position += new Vector3(speed.x, 0, speed.z) * Time.deltaTime;
            return true;
        }
    }

    public static class Physics
    {
        public static Collider[] OverlapSphere(Vector3 position, float radius) =>
            EngineLoop.ActiveComponents().OfType<Collider>().Where(c => Distance(c, position) <= radius).ToArray();

        static float Distance(Collider collider, Vector3 point)
        {
            Vector3 offset = point - collider.transform.position;
            Vector3 half = collider.size * 0.5f;
            float dx = Math.Max(Math.Abs(offset.x) - half.x, 0);
            float dy = Math.Max(Math.Abs(offset.y) - half.y, 0);
            float dz = Math.Max(Math.Abs(offset.z) - half.z, 0);
            return MathF.Sqrt(dx * dx + dy * dy + dz * dz);
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main =>
            EngineLoop.objects.Where(g => g.activeInHierarchy && g.tag == "MainCamera")
                .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public class Animator : Behaviour { }

    public class AudioSource : Behaviour { }

    public class AudioClip : Object { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored here. Unity adds the required component when the script is added,
        /// and this stub adds nothing.
        /// </summary>
        public RequireComponent(Type type) { }
    }
}
