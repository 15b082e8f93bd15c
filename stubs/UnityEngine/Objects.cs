// Stand-in for the Unity engine: the objects of a scene, their components and the scripts' base.
// No parent and child: each transform stands alone.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public Transform transform = new Transform();
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
        }

        public Renderer renderer => GetComponent<Renderer>();

        /// <summary>
        /// Any object counts here, since there is no active flag; Unity's Find returns only active
        /// objects.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>Calls the method on each of its scripts; false when none of them has it.</summary>
        public bool SendMessage(string methodName) =>
            components.OfType<MonoBehaviour>().Count(script => Engine.Call(script, methodName)) > 0;
    }

    public class Transform
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Transform transform => this;

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation.eulerAngles = value;
        }

        /// <summary>Turns about its own axes.</summary>
        public void Rotate(Vector3 eulers) => rotation.q *= Quaternion.Euler(eulers).q;

        /// <summary>Moves along its own axes.</summary>
        public void Translate(Vector3 translation)
        {
            var move = N.Vector3.Transform(new N.Vector3(translation.x, translation.y, translation.z), rotation.q);
            position = new Vector3(position.x + move.X, position.y + move.Y, position.z + move.Z);
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;
    }

    public class MonoBehaviour : Component
    {
        public bool useGUILayout = true;
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(routine);
    }

    public class Camera : Component
    {
        public float fieldOfView = 60;

        /// <summary>
        /// The first Camera on any object counts here; Unity's Camera.main returns the first
        /// enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => Engine.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Material
    {
        public readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public void SetTexture(string propertyName, Texture texture) => textures[propertyName] = texture;
    }

    /// <summary>A blank placeholder: only its name, no art.</summary>
    public class Texture
    {
        public string name;
    }

    public class Texture2D : Texture
    {
    }

    public class GUITexture : Component
    {
        public Color color;
    }
}
