// Stand-in for Unity's UI (UnityEngine.UI): a Text keeps its text and draws nothing. Not the real engine.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}
