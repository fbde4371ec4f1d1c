// Stand-in for the Unity engine: only the members that the game's scripts and the example call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Component
    {
    }

    public class MonoBehaviour : Component
    {
    }

    public class TextMesh : Component
    {
        private string mText = string.Empty;

        public string text
        {
            get
            {
                return this.mText;
            }
            set
            {
                this.mText = value;
            }
        }
    }

    public class AudioSource : Component
    {
        private bool mPlaying;

        public bool isPlaying
        {
            get
            {
                return this.mPlaying;
            }
        }

        public void Play()
        {
            this.mPlaying = true;
        }

        public void Stop()
        {
            this.mPlaying = false;
        }
    }

    public class GameObject
    {
        private static List<GameObject> sObjects = new List<GameObject>();
        private List<Component> mComponents = new List<Component>();
        private string mName;
        private bool mActive = true;

        public GameObject(string name)
        {
            this.mName = name;
            sObjects.Add(this);
        }

        /// <summary>
        /// Returns the first active object with this name, or null.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in sObjects)
            {
                if (go.mActive && go.mName == name)
                    return go;
            }
            return null;
        }

        public AudioSource audio
        {
            get
            {
                return this.GetComponent<AudioSource>();
            }
        }

        /// <summary>
        /// Unlike Unity, which runs Awake and OnEnable when a component is added to an active
        /// object, this stub runs neither here.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            this.mComponents.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in this.mComponents)
            {
                if (component is T)
                    return (T)component;
            }
            return null;
        }

        /// <summary>
        /// Activating an inactive object calls OnEnable on each of its MonoBehaviours, as the engine does.
        /// </summary>
        public void SetActive(bool value)
        {
            bool wasActive = this.mActive;
            this.mActive = value;
            // Deactivation calls no OnDisable here, unlike Unity.
            if (!value || wasActive)
                return;
            foreach (Component component in this.mComponents)
            {
                MethodInfo onEnable = component.GetType().GetMethod("OnEnable", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (component is MonoBehaviour && onEnable != null)
                    onEnable.Invoke(component, null);
            }
        }
    }

    public class Time
    {
        /// <summary>
        /// Both properties give wall-clock seconds since the process started. In Unity, time is
        /// scaled and held fixed within a frame, so it differs from realtimeSinceStartup.
        /// </summary>
        public static float time
        {
            get
            {
                return SecondsSinceStart();
            }
        }

        public static float realtimeSinceStartup
        {
            get
            {
                return SecondsSinceStart();
            }
        }

        private static float SecondsSinceStart()
        {
            return (float)(DateTime.Now - System.Diagnostics.Process.GetCurrentProcess().StartTime).TotalSeconds;
        }
    }

    public class Application
    {
        private static string sPersistentDataPath = ".";

        /// <summary>
        /// The save folder. The host (a test, the example) points it at a folder of its own.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                return sPersistentDataPath;
            }
            // Unity offers no setter for this property.
            set
            {
                sPersistentDataPath = value;
            }
        }
    }

    public class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
}
