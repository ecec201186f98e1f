// Stand-in for FairyGUI's font registry: nothing is kept, as no text is rendered.
using UnityEngine;

namespace FairyGUI
{
    public class BaseFont
    {
    }

    public class DynamicFont : BaseFont
    {
        public DynamicFont(string name, Font font)
        {
        }
    }

    public static class FontManager
    {
        public static void RegisterFont(BaseFont font, string alias)
        {
        }
    }
}
