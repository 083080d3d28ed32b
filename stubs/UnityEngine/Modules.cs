// Stand-in for the Unity engine's UI, events and scenes, and for its ad service (not the real ones).
using System;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Text : Behaviour
    {
        public string text;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene last asked for; the host loads it.</summary>
        public static int requested = -1;
        public static void LoadScene(int sceneBuildIndex) { requested = sceneBuildIndex; }
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        /// <summary>Ready unless the host says otherwise.</summary>
        public static bool ready = true;
        public static bool IsReady(string placementId) { return ready; }
        public static void Show(string placementId) { Console.WriteLine("Advertisement.Show: " + placementId); }
    }
}
