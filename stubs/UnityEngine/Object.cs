// Stand-in for Unity's engine (UnityEngine.dll), not Unity's code: the scene objects, components
// and behaviours that the scripts call, run by Engine's frame loop. Physics callbacks, animation
// events and UI clicks are the host's part (see Engine).
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

    public enum HideFlags { None, DontSave }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Object {
        public string name { get; set; }
        public HideFlags hideFlags { get; set; }
        internal bool destroyed;

        /// <summary>
        /// Due after t seconds of scaled time, at the end of that frame.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f) {
            Engine.Later(Engine.destroys, null, t, obj.Kill);
        }

        /// <summary>
        /// Copies the GameObject, its components' fields and its children; the copy starts like a
        /// new object.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
            var copy = ((GameObject)original).Copy(null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (copy.activeInHierarchy) copy.Enable();
            return copy;
        }

        internal virtual void Kill() {
            destroyed = true;
        }

        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

        public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();
    }

    public class GameObject : Object {
        internal readonly List<Component> components = new List<Component>();
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name = "New Game Object") {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.scene.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!was && activeInHierarchy) Enable();
            // Coroutines stop when their object is deactivated.
            if (was && !activeInHierarchy) Engine.routines.RemoveAll(t => !t.owner.gameObject.activeInHierarchy);
        }

        internal void Enable() {
            foreach (var b in components.OfType<Behaviour>().Where(b => b.enabled).ToList()) Engine.Call(b, "OnEnable");
            foreach (var child in transform.children.ToList()) {
                if (child.gameObject.activeSelf) child.gameObject.Enable();
            }
        }

        public T AddComponent<T>() where T : Component, new() {
            var c = new T { gameObject = this };
            components.Add(c);
            if (c is Behaviour b && b.enabled && activeInHierarchy) Engine.Call(b, "OnEnable");
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public bool CompareTag(string tag) => this.tag == tag;

        /// <summary>
        /// Calls the method, public or not, on each MonoBehaviour of this object.
        /// </summary>
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
            bool received = false;
            foreach (var b in components.OfType<MonoBehaviour>().ToList()) received |= Engine.Call(b, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject FindWithTag(string tag) => Engine.scene.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);

        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);

        internal GameObject Copy(Transform parent) {
            var copy = new GameObject(parent == null ? name + "(Clone)" : name) { tag = tag, activeSelf = activeSelf };
            copy.transform.position = transform.position;
            copy.transform.rotation = transform.rotation;
            copy.transform.parent = parent;
            foreach (var c in components.Skip(1)) copy.components.Add(c.Copy(copy));
            foreach (var child in transform.children.ToList()) child.gameObject.Copy(copy.transform);
            return copy;
        }

        internal override void Kill() {
            base.Kill();
            foreach (var c in components) c.destroyed = true;
            foreach (var child in transform.children.ToList()) child.gameObject.Kill();
            transform.parent = null;
            Engine.scene.Remove(this);
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        internal bool started;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public bool CompareTag(string tag) => gameObject.CompareTag(tag);

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
            gameObject.SendMessage(methodName, value, options);
        }

        internal Component Copy(GameObject owner) {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            copy.started = false;
            return copy;
        }

        /// <summary>
        /// The engine's own motion (physics, navigation), run each frame after Update.
        /// </summary>
        internal virtual void Simulate() { }
    }

    public class Behaviour : Component {
        bool m_Enabled = true;

        public bool enabled {
            get => m_Enabled;
            set {
                bool was = m_Enabled;
                m_Enabled = value;
                if (value && !was && gameObject.activeInHierarchy) Engine.Call(this, "OnEnable");
            }
        }
    }

    public class MonoBehaviour : Behaviour {
        /// <summary>
        /// Runs to the first yield at once.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) {
            Engine.Step(this, routine);
        }

        public void Invoke(string methodName, float time) {
            Engine.Later(Engine.invokes, this, time, () => Engine.Call(this, methodName));
        }

        public static void print(object message) {
            Debug.Log(message);
        }
    }

    public class WaitForSeconds {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) {
            this.seconds = seconds;
        }
    }

    public class Transform : Component {
        Vector3 m_Position;
        Transform m_Parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Quaternion rotation { get; set; } = Quaternion.identity;

        /// <summary>
        /// World position; children keep their offset when it moves.
        /// </summary>
        public Vector3 position {
            get => m_Position;
            set {
                var offset = value - m_Position;
                m_Position = value;
                foreach (var child in children) child.position += offset;
            }
        }

        public Vector3 eulerAngles {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        public Vector3 forward => rotation * new Vector3(0, 0, 1);

        public Transform parent {
            get => m_Parent;
            set {
                m_Parent?.children.Remove(this);
                m_Parent = value;
                value?.children.Add(this);
            }
        }

        public Transform GetChild(int index) => children[index];

        public void LookAt(Transform target) {
            LookAt(target.position);
        }

        public void LookAt(Vector3 worldPosition) {
            var d = worldPosition - position;
            rotation = Quaternion.Euler(-(float)System.Math.Asin(d.y / d.magnitude) * Mathf.Rad2Deg, (float)System.Math.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle) {
            rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }
    }
}
