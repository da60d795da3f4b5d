// A stand-in for the Unity engine: the objects, components and services that the scripts call.
// Particles, sound and animation only say on the console what played.
using System.Runtime.CompilerServices;
using System.Collections;
using System.Text.Json;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public bool activeSelf { get; private set; } = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            // Unity calls Awake at once on a component added to an active object; this stub calls
            // nothing until a frame runs Start.
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        public void StartCoroutine(IEnumerator routine) => Engine.Run(routine);
    }

    /// <summary>Objects have no parents here, so the local position is the world position.</summary>
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 position { get => localPosition; set => localPosition = value; }
    }

    public record struct Vector3(float x, float y, float z);

    public static class Random
    {
        static readonly System.Random random = new();
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public class ParticleSystem : Component
    {
        public void Play() => Console.WriteLine("particles: " + gameObject.name);
    }

    public class AudioClip
    {
        public string name;
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound: " + clip.name);
    }

    public class Animator : Component
    {
        public void Play(string stateName) => Console.WriteLine("animation: " + stateName);
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new() { IncludeFields = true };

        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);

        /// <summary>Makes the object without a constructor and fills the fields that the text holds.</summary>
        public static T FromJson<T>(string json)
        {
            try
            {
                var obj = RuntimeHelpers.GetUninitializedObject(typeof(T));
                foreach (var property in JsonDocument.Parse(json).RootElement.EnumerateObject())
                {
                    // Only public fields are filled, by exact name; Unity's JsonUtility also fills
                    // private fields marked SerializeField.
                    var field = typeof(T).GetField(property.Name);
                    field?.SetValue(obj, property.Value.Deserialize(field.FieldType, options));
                }
                return (T)obj;
            }
            catch (Exception e) when (e is JsonException || e is InvalidOperationException)
            {
                throw new ArgumentException(e.Message, e);
            }
        }
    }

    public static class Application
    {
        /// <summary>
        /// A settable field on the working directory here; in Unity it is a read-only property.
        /// </summary>
        public static string persistentDataPath = Directory.GetCurrentDirectory();
    }

    public static class Debug
    {
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
