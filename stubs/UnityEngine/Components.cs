// Stand-in for Unity's engine, not Unity's code: camera, rendering, animation and audio components.
// Nothing is drawn or heard; each keeps the state that the scripts set and read.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

    /// <summary>
    /// A pinhole camera looking along its forward.
    /// </summary>
    public class Camera : Behaviour {
        public float fieldOfView { get; set; } = 60;

        /// <summary>
        /// The enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => Engine.scene.Where(g => g.activeInHierarchy && g.CompareTag("MainCamera")).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        float halfHeight => (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
        float aspect => (float)Screen.width / Screen.height;

        public Vector3 WorldToViewportPoint(Vector3 position) {
            var d = position - transform.position;
            var r = transform.rotation;
            float z = Vector3.Dot(d, r * new Vector3(0, 0, 1));
            return new Vector3(0.5f + Vector3.Dot(d, r * new Vector3(1, 0, 0)) / (2 * halfHeight * aspect * z), 0.5f + Vector3.Dot(d, r * new Vector3(0, 1, 0)) / (2 * halfHeight * z), z);
        }

        public Ray ScreenPointToRay(Vector3 position) {
            float x = (position.x / Screen.width - 0.5f) * 2 * halfHeight * aspect, y = (position.y / Screen.height - 0.5f) * 2 * halfHeight;
            return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1));
        }
    }

    public class Renderer : Component {
        /// <summary>
        /// This renderer's own material instances.
        /// </summary>
        public Material[] materials { get; set; } = { new Material(Shader.Find("Standard")) };

        public Material material => materials[0];
    }

    public class Material : Object {
        readonly Dictionary<int, float> floats = new Dictionary<int, float>();

        public Material(Shader shader) {
            this.shader = shader;
        }

        public Shader shader { get; }
        public Color color { get; set; } = Color.white;

        public void SetFloat(int nameID, float value) {
            floats[nameID] = value;
        }

        public float GetFloat(int nameID) => floats.TryGetValue(nameID, out var value) ? value : 0f;
    }

    public class Shader : Object {
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();

        /// <summary>
        /// Every shader is built in here, so any non-empty name is found.
        /// </summary>
        public static Shader Find(string name) => string.IsNullOrEmpty(name) ? null : new Shader { name = name };

        public static int PropertyToID(string name) {
            if (!ids.TryGetValue(name, out var id)) ids[name] = id = ids.Count + 1;
            return id;
        }
    }

    public class Texture : Object {
        public int width { get; set; }
        public int height { get; set; }
    }

    public class Texture2D : Texture {
        public Texture2D(int width, int height) {
            this.width = width;
            this.height = height;
        }
    }

    public class Animator : Behaviour {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        string state = "";

        public void SetBool(string name, bool value) {
            bools[name] = value;
        }

        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;

        public void Play(string stateName) {
            state = stateName;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state);
    }

    public struct AnimatorStateInfo {
        readonly string state;

        internal AnimatorStateInfo(string state) {
            this.state = state;
        }

        public bool IsName(string name) => state == name;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour {
        public bool mute { get; set; }
        public bool isPlaying { get; private set; }

        public void Play() {
            isPlaying = true;
        }

        public void Stop() {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip) {
            isPlaying = true;
        }
    }
}
