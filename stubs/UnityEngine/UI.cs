// Stand-in for UnityEngine.Events, UnityEngine.UI and TextMesh Pro: events with runtime listeners,
// and UI parts that keep their state (nothing is drawn).
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }

        public void Invoke()
        {
            listeners.ToList().ForEach(listener => listener());
        }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            listeners.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            listeners.ToList().ForEach(listener => listener(arg0));
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Slider : Behaviour
    {
        float currentValue;

        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        public float value
        {
            get { return currentValue; }
            // Any value is stored and reported as is; Unity's Slider clamps it to its min and max,
            // 0 to 1 by default.
            set
            {
                if (currentValue != value)
                {
                    currentValue = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }
}

namespace TMPro
{
    public class TextMeshPro : UnityEngine.Behaviour
    {
        public string text;
        public UnityEngine.Color color = UnityEngine.Color.white;
    }
}
