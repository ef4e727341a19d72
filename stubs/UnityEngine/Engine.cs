// Stand-in for the Unity engine's own loop: the host side that a Unity player does (frames, scenes, pointer input).
// Not Unity's API: a host (the start or a test) calls it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static double time;
        internal static long frame;
        internal static string activeScene = "", pendingScene;
        static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static void AddScene(string name, Action build)
        {
            scenes[name] = build;
        }

        public static void Frame(float deltaTime)
        {
            frame++;
            time += deltaTime;
            Time.deltaTime = deltaTime;
            Time.time = (float)time;
            foreach (MonoBehaviour b in Running().Where(b => !b.started))
            {
                if (b.isActiveAndEnabled && !b.destroyed)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            foreach (MonoBehaviour b in Running().Where(b => b.started))
            {
                if (b.isActiveAndEnabled && !b.destroyed)
                {
                    Call(b, "Update");
                }
            }
            foreach (MonoBehaviour b in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
            {
                foreach (Coroutine c in b.routines.ToList())
                {
                    if (b.routines.Contains(c) && frame >= c.resumeFrame && time + 1e-4 >= c.resumeAt)
                    {
                        c.Step();
                    }
                }
            }
            Input.mouseUp = false;
            Input.keyDown = null;
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.kept).ToList())
                {
                    Object.Destroy(go);
                }
                activeScene = name;
                if (scenes.TryGetValue(name, out Action build))
                {
                    build();
                }
            }
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Ceiling(seconds * 30 - 1e-3); i++)
            {
                Frame(1f / 30);
            }
        }

        public static void Click(GameObject go)
        {
            if (!TakesRaycast(go))
            {
                return;
            }
            PointerEventData data = new PointerEventData();
            data.pointerCurrentRaycast.gameObject = go;
            Handlers<IPointerDownHandler>(go).ForEach(h => h.OnPointerDown(data));
            Handlers<IPointerUpHandler>(go).ForEach(h => h.OnPointerUp(data));
            Handlers<IPointerClickHandler>(go).ForEach(h => h.OnPointerClick(data));
            Button button = go.GetComponent<Button>();
            if (button != null && button.enabled && button.interactable)
            {
                button.onClick.Invoke();
            }
            // Unity's Input.mousePosition is in screen pixels; here it gets the object's world
            // position, which Camera.ScreenToWorldPoint in this stub returns unchanged.
            Input.mousePosition = go.transform.position;
            Input.mouseUp = true;
        }

        /// <summary>
        /// Unity's EventSystem also sends begin-drag, drag and end-drag events while dragging; this
        /// sends only pointer-down, one 1/30 s frame, then pointer-up.
        /// </summary>
        public static void Drag(GameObject from, GameObject onto)
        {
            if (!TakesRaycast(from))
            {
                return;
            }
            PointerEventData data = new PointerEventData();
            data.pointerCurrentRaycast.gameObject = from;
            Handlers<IPointerDownHandler>(from).ForEach(h => h.OnPointerDown(data));
            Input.mousePosition = onto.transform.position;
            Frame(1f / 30);
            data.pointerCurrentRaycast.gameObject = TakesRaycast(onto) ? onto : null;
            Handlers<IPointerUpHandler>(from).ForEach(h => h.OnPointerUp(data));
            Input.mouseUp = true;
        }

        public static void Press(KeyCode key)
        {
            Input.keyDown = key;
        }

        public static void Reset()
        {
            foreach (GameObject go in objects.ToList())
            {
                Object.Destroy(go);
            }
            PlayerPrefs.DeleteAll();
            time = frame = 0;
            Time.time = Time.deltaTime = 0;
            Input.mouseUp = false;
            Input.keyDown = null;
            scenes.Clear();
            activeScene = "";
            pendingScene = null;
            Random.random = new System.Random(0);
        }

        static List<MonoBehaviour> Running()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
        }

        static List<T> Handlers<T>(GameObject go)
        {
            return go.components.OfType<Behaviour>().Where(b => b.enabled).OfType<T>().ToList();
        }

        /// <summary>
        /// Unity's UI raycaster hits only objects with a Graphic that is a raycast target; here an
        /// object with no Image at all still counts as hit.
        /// </summary>
        static bool TakesRaycast(GameObject go)
        {
            if (go == null || !go.activeInHierarchy || go.GetComponent<Image>()?.raycastTarget == false || go.GetComponent<Image>()?.enabled == false)
            {
                return false;
            }
            for (Transform t = go.transform; t != null; t = t.parent)
            {
                if (t.GetComponent<CanvasGroup>()?.blocksRaycasts == false)
                {
                    return false;
                }
            }
            return true;
        }

        internal static void Call(Behaviour b, string name)
        {
            if (!methods.TryGetValue((b.GetType(), name), out MethodInfo method))
            {
                for (Type t = b.GetType(); t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                methods[(b.GetType(), name)] = method;
            }
            try
            {
                method?.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }

        internal static void Wake(Behaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (b.enabled && b.gameObject.activeInHierarchy)
            {
                Call(b, "OnEnable");
            }
        }

        internal static void Activated(GameObject go, bool on)
        {
            foreach (Behaviour b in go.components.OfType<Behaviour>().ToList())
            {
                if (on)
                {
                    Wake(b);
                }
                else
                {
                    if (b.awoken && b.enabled)
                    {
                        Call(b, "OnDisable");
                    }
                    (b as MonoBehaviour)?.routines.Clear();
                }
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                if (child.gameObject.active)
                {
                    Activated(child.gameObject, on);
                }
            }
        }

        internal static void Destroyed(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (Component c in go.components)
            {
                c.destroyed = true;
                (c as MonoBehaviour)?.routines.Clear();
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                Destroyed(child.gameObject);
            }
        }

        internal static GameObject Clone(GameObject source, Transform parent, bool worldPositionStays)
        {
            GameObject copy = new GameObject(source.name) { active = false };
            foreach (Component c in source.components.Skip(1))
            {
                copy.components.Add(c.CloneTo(copy));
            }
            Transform from = source.transform, to = copy.transform;
            to.localPosition = from.localPosition;
            to.rotation = from.rotation;
            to.localScale = from.localScale;
            ((RectTransform)to).sizeDelta = ((RectTransform)from).sizeDelta;
            to.SetParent(parent, worldPositionStays);
            foreach (Transform child in from.children)
            {
                Clone(child.gameObject, to, false);
            }
            copy.active = source.active;
            return copy;
        }
    }
}
