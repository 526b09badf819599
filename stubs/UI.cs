// Stand-in do Unity: UI, TextMesh Pro, cliques (EventSystems) e cenas (SceneManagement)
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Toggle : MonoBehaviour, IPointerClickHandler
    {
        bool on;
        public ToggleEvent onValueChanged = new ToggleEvent();

        public bool isOn
        {
            get => on;
            set
            {
                if (value != on) //so um valor novo avisa os ouvintes
                {
                    on = value;
                    onValueChanged.Invoke(value);
                }
            }
        }

        public void OnPointerClick(PointerEventData eventData) => isOn = !isOn;

        public class ToggleEvent
        {
            Action<bool> calls;

            public void AddListener(Action<bool> call) => calls += call;

            public void Invoke(bool value) => calls?.Invoke(value);
        }
    }

    public class Button : MonoBehaviour, IPointerClickHandler
    {
        /// <summary>
        /// A C# event here, where Unity's onClick is a UnityEvent that takes listeners through
        /// AddListener.
        /// </summary>
        public event Action onClick;

        public void OnPointerClick(PointerEventData eventData) => onClick?.Invoke();
    }

    public class Image : Component
    {
        public Color color = Color.white;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text;
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class PointerEventData
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // o "build settings": o anfitriao registra como se monta cada cena
        public static List<Action> scenes = new List<Action>();

        /// <summary>
        /// The scene is rebuilt at once here; Unity completes LoadScene in the next frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.Clear();
            Engine.Load(scenes[sceneBuildIndex]);
        }
    }
}
