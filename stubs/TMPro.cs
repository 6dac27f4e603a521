// Stand-in for TextMesh Pro (TMPro): a UI text that keeps what it is set to.
namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text = "";

        public void SetText(string sourceText) => text = sourceText;
    }
}
