// Stand-in for the Unity engine, which these machines lack: only what the game's scripts use.
// UI parts keep what they show; the start program prints them.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        private float fill = 1f;

        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
    }

    public class Text : Behaviour
    {
        public string text { get; set; }
        public Color color { get; set; } = Color.white;
    }
}
