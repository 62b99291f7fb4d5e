// Stand-in for the Unity engine (not the engine): the plain parts. They keep what is set, for the
// scripts and the host to read; nothing is drawn or played.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetFloat(string name, float value) => parameters[name] = value;

        /// <summary>A set trigger reads as true through GetBool.</summary>
        public void SetTrigger(string name) => parameters[name] = true;
        public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && (bool)v;
        public float GetFloat(string name) => parameters.TryGetValue(name, out object v) ? (float)v : 0;
    }

    public struct AnimatorStateInfo
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public void PlayOneShot(AudioClip clip)
        {
        }
    }

    /// <summary>Blank art: the stand-in draws nothing.</summary>
    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out float v) ? v : 0;
    }

    public class Renderer : Component
    {
        Material own;

        /// <summary>One Material per renderer.</summary>
        public Material material => own ?? (own = new Material());
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
        public Sprite sprite;
        public int sortingOrder;
    }

    public class Camera : Behaviour
    {
        readonly float orthographicSize = 5;

        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main => Engine.Behaviours<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera"));

        /// <summary>Orthographic, centred on the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = (position - transform.position) * (Screen.height / (2 * orthographicSize));
            return new Vector3(local.x + Screen.width / 2f, local.y + Screen.height / 2f, position.z - transform.position.z);
        }
    }
}
