// Stand-in for TextMeshPro: a UI text that holds its string for Engine.Describe.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : Behaviour
    {
        public string text;
    }
}
