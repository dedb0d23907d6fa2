// Stand-in for Unity's engine (UnityEngine.dll), which no registry serves: the objects and components that the
// game's scripts use, with Unity's destroyed-equals-null and the script lifecycle (constructor, Awake, Start,
// OnDestroy). Engine.RunFrame runs one frame.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o && this == o;
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>A copy of the GameObject with copies of its components, each woken as AddComponent does.</summary>
        public static GameObject Instantiate(GameObject original)
        {
            // Copies only this object's own components, shallowly and under the same name; Unity
            // also copies the children and adds a (Clone) suffix to the name.
            var copy = (GameObject)original.MemberwiseClone();
            copy.components = new List<Component>();
            Engine.objects.Add(copy);
            foreach (Component component in original.components)
            {
                copy.Attach((Component)component.MemberwiseClone());
            }
            return copy;
        }

        /// <summary>Destroys the object; a GameObject with its components and its children.</summary>
        public static void Destroy(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            if (obj is GameObject go)
            {
                go.transform.Children().ToList().ForEach(child => Destroy(child.gameObject));
                go.components.ForEach(Destroy);
                Engine.objects.Remove(go);
            }
            else
            {
                Engine.Call(obj, "OnDestroy");
            }
            // Takes effect at once, unlike Unity, which delays destruction until the end of the
            // current frame.
            obj.destroyed = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            Engine.objects.Add(this);
            Attach(new Transform());
        }

        public Transform transform { get; private set; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only sets the flag: no OnEnable or OnDisable runs, unlike in Unity.
        /// </summary>
        public void SetActive(bool value) => active = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            return component;
        }

        /// <summary>Calls the method on every script of this object, as Unity's physics does with OnTriggerEnter2D.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
            {
                Engine.Call(script, methodName, value);
            }
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (component is Transform t)
            {
                transform = t;
            }
            if (component is MonoBehaviour script)
            {
                // Awake runs even when the object is inactive, unlike Unity, which waits until the
                // object becomes active.
                Engine.Call(script, "Awake");
                Engine.starting.Add(script);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(this, routine);
            Engine.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopAllCoroutines()
        {
            Engine.coroutines.Where(c => ReferenceEquals(c.owner, this)).ToList().ForEach(c => c.done = true);
        }

        /// <summary>Calls the method after that many seconds of game (scaled) time.</summary>
        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((this, methodName, Time.time + time));
        }
    }

    public class Transform : Component
    {
        /// <summary>
        /// A plain field that does not follow the parent, unlike Unity's world position.
        /// </summary>
        public Vector3 position;
        public Transform parent;
        public int childCount => Children().Count();
        public Transform GetChild(int index) => Children().ElementAt(index);
        internal IEnumerable<Transform> Children() => Engine.objects.Where(o => o.transform.parent == this).Select(o => o.transform);
    }

    public class RectTransform
    {
        public Vector2 sizeDelta;
    }

    public struct Bounds
    {
        public Vector3 size;
    }

    public class Renderer : Component
    {
        public Bounds bounds;
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
    }

    public class Camera : Behaviour
    {
        public float depth;
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1f;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    public class Collider2D : Behaviour { }
    public class Sprite : Object { }
    public class AudioClip : Object { }
}
