// Stand-in for Unity's UI: UnityEvent, Button, Image and EventTrigger, with only the members the
// game calls. Engine.Tap fires them as a tap would.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        // The calls stored in the scene or prefab (from the layout): a method by name on a target.
        private readonly List<(Component target, string method)> persistent = new List<(Component, string)>();
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach ((Component target, string method) in persistent.ToList())
            {
                if (target)
                {
                    Engine.Send(target, method);
                }
            }
            foreach (UnityAction call in listeners.ToList())
            {
                call();
            }
        }

        internal void AddPersistentListener(Component target, string method)
        {
            persistent.Add((target, method));
        }

        // Instantiate copies the stored calls, pointed at the copies, and not the runtime listeners.
        internal UnityEvent CopyPersistent(Dictionary<Object, Object> map)
        {
            UnityEvent copy = (UnityEvent)Activator.CreateInstance(GetType());
            foreach ((Component target, string method) in persistent)
            {
                copy.persistent.Add((map.TryGetValue(target, out Object mapped) ? (Component)mapped : target, method));
            }
            return copy;
        }
    }

    public class UnityEvent<T0>
    {
        private readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            listeners.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in listeners.ToList())
            {
                call(arg0);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public class ButtonClickedEvent : Events.UnityEvent
        {
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;

        public void SetNativeSize()
        {
        }
    }
}

namespace UnityEngine.EventSystems
{
    public enum EventTriggerType
    {
        PointerDown,
        PointerUp,
        PointerClick,
    }

    public class BaseEventData
    {
    }

    public class EventTrigger : MonoBehaviour
    {
        public class TriggerEvent : Events.UnityEvent<BaseEventData>
        {
        }

        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }

        // Entries added at run time hold runtime listeners, which Instantiate does not copy.
        [NonSerialized]
        public List<Entry> triggers = new List<Entry>();
    }
}
