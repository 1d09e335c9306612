// Stand-in for the Unity player's host side: the frame loop, scene loading, Instantiate, and the
// calls an example program or a test uses to play the game (Start, Run, Tap, Pause, Describe).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every frame lasts frameTime, 0.02 seconds scaled by Time.timeScale, unlike the Unity
        /// player, whose frame time varies with the device.
        /// </summary>
        public const float frameTime = 0.02f;
        // Every line the stand-ins print, so a test can read what the player would see and hear.
        public static readonly List<string> Output = new List<string>();

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static bool buildingTemplate;
        internal static bool loadingLayout;
        internal static float time;
        private static int frame;
        private static string pendingScene;
        private static readonly List<Object> pendingDestroy = new List<Object>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly List<Timed> invokes = new List<Timed>();
        private static readonly List<Timed> animationEvents = new List<Timed>();

        private class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
        }

        private class Timed
        {
            public Component owner;
            public string method;
            public float due;
        }

        static Engine()
        {
            // The game's scripts, as the player loads Assembly-CSharp.
            try
            {
                Assembly.Load("Game");
            }
            catch (System.IO.FileNotFoundException)
            {
            }
        }

        internal static void Print(string line)
        {
            Output.Add(line);
            Console.WriteLine(line);
        }

        // Drops every object, kept ones too, and loads the scene, as a fresh start of the player.
        public static void Start(string scene)
        {
            foreach (GameObject go in roots.ToList())
            {
                DestroyNow(go);
            }
            pendingDestroy.Clear();
            routines.Clear();
            invokes.Clear();
            animationEvents.Clear();
            DG.Tweening.Tween.KillAll();
            Output.Clear();
            pendingScene = null;
            Layout.BuildScene(scene);
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / frameTime);
            for (int i = 0; i < frames; i++)
            {
                Frame();
            }
        }

        private static void Frame()
        {
            frame++;
            time += Time.deltaTime;

            List<MonoBehaviour> behaviours = Behaviours().ToList();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (!behaviour.started && Runs(behaviour))
                {
                    behaviour.started = true;
                    // This loop sends only Start and Update, with no LateUpdate or FixedUpdate as
                    // Unity has.
                    Send(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.started && Runs(behaviour))
                {
                    Send(behaviour, "Update");
                }
            }

            foreach (Timed invoke in Due(invokes))
            {
                if (invoke.owner)
                {
                    Send(invoke.owner, invoke.method);
                }
            }
            foreach (Routine routine in routines.ToList())
            {
                if (!routine.owner || !routine.owner.gameObject.activeInHierarchy)
                {
                    routines.Remove(routine);
                }
                else if (routine.frame < frame)
                {
                    routine.frame = frame;
                    // Each step waits one frame whatever the coroutine yields, so a yielded
                    // WaitForSeconds or nested coroutine is not waited for, unlike Unity.
                    if (!routine.body.MoveNext())
                    {
                        routines.Remove(routine);
                    }
                }
            }

            DG.Tweening.Tween.StepAll(Time.deltaTime);

            foreach (Timed animationEvent in Due(animationEvents))
            {
                Animator animator = (Animator)animationEvent.owner;
                if (animator && animator.enabled && animator.gameObject.activeInHierarchy)
                {
                    SendMessage(animator.gameObject, animationEvent.method);
                }
            }

            foreach (Object obj in pendingDestroy.ToList())
            {
                DestroyNow(obj);
            }
            pendingDestroy.Clear();

            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                foreach (GameObject go in roots.ToList())
                {
                    if (!go.keepOnLoad)
                    {
                        DestroyNow(go);
                    }
                }
                Layout.BuildScene(scene);
            }
        }

        // Taps the last active object in scene order named NAME (or PARENT/NAME) that has a Button
        // or an EventTrigger: pointer down, up and click, then the Button's onClick.
        public static bool Tap(string target)
        {
            string[] parts = target.Split('/');
            string name = parts[parts.Length - 1];
            string parentName = parts.Length > 1 ? parts[parts.Length - 2] : null;
            GameObject hit = SceneObjects().LastOrDefault(go => go.name == name && go.activeInHierarchy
                && (parentName == null || (go.transform.parent != null && go.transform.parent.name == parentName))
                && (go.GetComponent<Button>() != null || go.GetComponent<EventTrigger>() != null));
            if (hit == null)
            {
                return false;
            }
            foreach (EventTriggerType type in new[] { EventTriggerType.PointerDown, EventTriggerType.PointerUp, EventTriggerType.PointerClick })
            {
                foreach (EventTrigger trigger in hit.components.OfType<EventTrigger>().ToList())
                {
                    foreach (EventTrigger.Entry entry in trigger.triggers.Where(e => e.eventID == type).ToList())
                    {
                        entry.callback.Invoke(new BaseEventData());
                    }
                }
            }
            Button button = hit.GetComponent<Button>();
            if (button != null && button.enabled)
            {
                button.onClick.Invoke();
            }
            return true;
        }

        // Sends OnApplicationPause to every behaviour, as the phone does going to the background.
        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour behaviour in Behaviours().ToList())
            {
                Send(behaviour, "OnApplicationPause", paused);
            }
        }

        // The active tree, one object a line, with each text and sprite name.
        public static string Describe()
        {
            StringBuilder text = new StringBuilder();
            foreach (GameObject go in roots.ToList())
            {
                Describe(go.transform, 0, text);
            }
            return text.ToString();
        }

        private static void Describe(Transform transform, int depth, StringBuilder text)
        {
            if (!transform.gameObject.activeSelf)
            {
                return;
            }
            text.Append(new string(' ', depth * 2)).Append(transform.name);
            foreach (Component component in transform.gameObject.components)
            {
                string shown = component switch
                {
                    TMPro.TextMeshProUGUI label => label.text == null ? null : "\"" + label.text.Replace("\n", "\\n") + "\"",
                    Image image => image.sprite?.name,
                    SpriteRenderer renderer => renderer.sprite?.name,
                    _ => null,
                };
                if (shown != null)
                {
                    text.Append(' ').Append(shown);
                }
            }
            text.AppendLine();
            foreach (Transform child in transform.children)
            {
                Describe(child, depth + 1, text);
            }
        }

        internal static void LoadScene(string scene)
        {
            pendingScene = scene;
        }

        internal static void Adopt(GameObject go)
        {
            if (!buildingTemplate)
            {
                roots.Add(go);
            }
        }

        internal static IEnumerable<GameObject> SceneObjects()
        {
            foreach (GameObject root in roots.ToList())
            {
                foreach (GameObject go in Tree(root))
                {
                    yield return go;
                }
            }
        }

        internal static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToList())
            {
                foreach (GameObject below in Tree(child.gameObject))
                {
                    yield return below;
                }
            }
        }

        private static IEnumerable<MonoBehaviour> Behaviours()
        {
            return SceneObjects().SelectMany(go => go.components.OfType<MonoBehaviour>().ToList());
        }

        private static bool Runs(MonoBehaviour behaviour)
        {
            return behaviour && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
        }

        private static List<Timed> Due(List<Timed> list)
        {
            List<Timed> due = list.Where(t => t.due <= time + 0.0001f).ToList();
            list.RemoveAll(due.Contains);
            return due;
        }

        internal static void RequestDestroy(Object obj)
        {
            if (!(obj is null))
            {
                pendingDestroy.Add(obj);
            }
        }

        /// <summary>
        /// Destroying marks the tree and its components destroyed but sends no OnDisable or
        /// OnDestroy, unlike Unity, which calls them on each destroyed behaviour.
        /// </summary>
        private static void DestroyNow(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go is null || go.destroyed)
            {
                return;
            }
            if (go.transform.parent is null)
            {
                roots.Remove(go);
            }
            else
            {
                go.transform.parent.children.Remove(go.transform);
            }
            foreach (GameObject below in Tree(go).ToList())
            {
                below.destroyed = true;
                foreach (Component c in below.components)
                {
                    c.destroyed = true;
                }
            }
        }

        // Awake for every behaviour of an active object at or below go that has not had it yet.
        internal static void Awaken(GameObject go)
        {
            if (loadingLayout || !go.activeInHierarchy)
            {
                return;
            }
            foreach (GameObject below in Tree(go).Where(g => g.activeInHierarchy).ToList())
            {
                foreach (MonoBehaviour behaviour in below.components.OfType<MonoBehaviour>().ToList())
                {
                    Awaken(behaviour);
                }
            }
        }

        internal static void Awaken(Component component)
        {
            if (component is MonoBehaviour behaviour && !behaviour.awoken)
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body, frame = frame };
            if (body.MoveNext())
            {
                routines.Add(routine);
            }
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay)
        {
            invokes.Add(new Timed { owner = owner, method = method, due = time + delay });
        }

        internal static void ScheduleAnimationEvent(Animator animator, string method, float delay)
        {
            animationEvents.Add(new Timed { owner = animator, method = method, due = time + delay });
        }

        // Unity's messages are found by name on the class and its bases, private ones too.
        internal static void Send(Component target, string method, params object[] args)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo info = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
                if (info != null)
                {
                    // A message method that returns IEnumerator, such as a coroutine Start, is
                    // only called, so its body never runs, unlike Unity, which starts it as a
                    // coroutine.
                    info.Invoke(target, args);
                    return;
                }
            }
        }

        internal static void SendMessage(GameObject go, string method)
        {
            foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToList())
            {
                Send(behaviour, method);
            }
        }

        // Instantiate: a deep copy with children and components, named NAME(Clone), whose
        // references into the copied tree point at the copies.
        internal static GameObject Clone(GameObject source)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map.ToList())
            {
                if (pair.Key is Component from && !(from is Transform))
                {
                    CopyFields(from, (Component)pair.Value, map);
                }
            }
            Awaken(copy);
            return copy;
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.active = source.active;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.eulerAngles = source.transform.eulerAngles;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component component in source.components)
            {
                if (!(component is Transform))
                {
                    Component made = (Component)Activator.CreateInstance(component.GetType());
                    made.gameObject = copy;
                    copy.components.Add(made);
                    map[component] = made;
                }
            }
            foreach (Transform child in source.transform.children)
            {
                CloneTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        // Copies what Unity serializes: public and [SerializeField] fields, not dictionaries.
        private static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type type = from.GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = (field.IsPublic || field.IsDefined(typeof(SerializeField))) && !field.IsDefined(typeof(NonSerializedAttribute));
                    if (!serialized || field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(Dictionary<,>))
                    {
                        continue;
                    }
                    field.SetValue(to, CopyValue(field.GetValue(from), map));
                }
            }
        }

        private static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object obj:
                    return map.TryGetValue(obj, out Object mapped) ? mapped : obj;
                case Array array:
                    Array arrayCopy = (Array)array.Clone();
                    for (int i = 0; i < arrayCopy.Length; i++)
                    {
                        arrayCopy.SetValue(CopyValue(array.GetValue(i), map), i);
                    }
                    return arrayCopy;
                case Events.UnityEvent unityEvent:
                    return unityEvent.CopyPersistent(map);
                default:
                    // Other reference values, such as a List or a serializable class, stay shared
                    // with the source, unlike Unity's Instantiate, which gives the copy its own.
                    return value;
            }
        }
    }
}
