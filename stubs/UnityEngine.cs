// Stand-in for the Unity engine (a host, not rebuilt): only the members that the game's scripts and
// the start call. What a player would see or hear is printed as one line on standard output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        // False when null or destroyed, as Unity's objects are.
        public static implicit operator bool(Object obj)
        {
            return !ReferenceEquals(obj, null) && !obj.destroyed;
        }

        public override string ToString()
        {
            return name;
        }

        public static T FindObjectOfType<T>() where T : Component
        {
            return GameObject.all.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<T>()).FirstOrDefault();
        }

        public static void DestroyImmediate(GameObject obj)
        {
            foreach (GameObject child in GameObject.all.Where(o => o.transform.parent == obj.transform).ToList())
            {
                DestroyImmediate(child);
            }
            obj.SendMessage("OnDestroy");
            GameObject.all.Remove(obj);
            obj.destroyed = true;
            foreach (Component component in obj.components)
            {
                component.destroyed = true;
            }
        }

        public static void DontDestroyOnLoad(GameObject obj)
        {
            obj.kept = true;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform
    {
        public Transform parent { get; private set; }

        public void SetParent(Transform newParent)
        {
            parent = newParent;
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool kept;

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public Transform transform { get; } = new Transform();

        public string tag { get; set; }

        public bool activeSelf { get; private set; } = true;

        public bool CompareTag(string value)
        {
            return tag == value;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Unity sends Awake as soon as a component is added to an active object; this stub
            // sends nothing, which is why Program sends Awake and Start itself.
            T component = new T { name = name, gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return GetComponents<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>() where T : Component
        {
            return components.OfType<T>().ToArray();
        }

        public static GameObject Find(string name)
        {
            return all.FirstOrDefault(o => o.activeSelf && o.name == name);
        }

        // Calls the method of that name, private ones too, on each component that has it.
        public void SendMessage(string methodName, object value = null)
        {
            // Unlike Unity, this stub also delivers to inactive objects and stays silent when no
            // component has the method, where Unity's default logs an error.
            foreach (Component component in components.ToList())
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null)
                {
                    object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
                    // Exceptions thrown by the receiver reach the caller here, where Unity would
                    // log them and carry on; Program.Handle catches and prints them.
                    method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
                }
            }
        }
    }

    public class Collider : Component
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public float volume = 1;

        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("Sound played: " + clip.name);
        }
    }

    public struct Color
    {
        public static Color black;
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public static class Application
    {
        public static void Quit()
        {
            PlayerPrefs.Save();
            Console.WriteLine("Application quit");
            Environment.Exit(0);
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("URL opened: " + url);
        }
    }

    // Kept in memory; Save writes them to PlayerPrefs.txt in the working directory, one key=value a
    // line, which the next run reads back.
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, string> values = File.Exists(file)
            ? File.ReadAllLines(file).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1])
            : new Dictionary<string, string>();

        /// <summary>
        /// Ints and strings share one table in this stub, so GetInt parses whatever SetString
        /// stored; Unity keeps the two types apart.
        /// </summary>
        public static int GetInt(string key)
        {
            int value;
            return int.TryParse(GetString(key), out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value.ToString();
        }

        public static string GetString(string key)
        {
            string value;
            return values.TryGetValue(key, out value) ? value : "";
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }

        public static void Save()
        {
            File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    public static class SceneManager
    {
        static Scene active;

        public static event Action sceneLoaded;

        public static Scene GetActiveScene()
        {
            return active;
        }

        // Scenes loaded by name are not in this stand-in's build settings, so their index is -1.
        public static void LoadScene(string sceneName)
        {
            Load(new Scene { buildIndex = -1, name = sceneName });
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            Load(new Scene { buildIndex = sceneBuildIndex, name = sceneBuildIndex.ToString() });
        }

        // The new scene replaces the old one: every object not passed to DontDestroyOnLoad goes.
        static void Load(Scene scene)
        {
            // Unity completes LoadScene on the next frame; this stub swaps scenes and raises
            // sceneLoaded before the call returns.
            foreach (GameObject obj in GameObject.all.Where(o => o.transform.parent == null && !o.kept).ToList())
            {
                Object.DestroyImmediate(obj);
            }
            active = scene;
            Console.WriteLine("Scene loaded: " + scene.name);
            sceneLoaded?.Invoke();
        }
    }
}

namespace UnityEngine.Purchasing
{
}
