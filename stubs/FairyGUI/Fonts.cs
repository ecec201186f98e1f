// Stand-in for FairyGUI's font registry: fonts are kept by name; no text is rendered.
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
    public class BaseFont
    {
        public string name;
    }

    public class DynamicFont : BaseFont
    {
        public Font nativeFont;

        public DynamicFont(string name, Font font)
        {
            this.name = name;
            nativeFont = font;
        }
    }

    public static class FontManager
    {
        static Dictionary<string, BaseFont> sFonts = new Dictionary<string, BaseFont>();

        /// <summary>
        /// Registers the font under alias, or under its own name when alias is null.
        /// </summary>
        public static void RegisterFont(BaseFont font, string alias)
        {
            sFonts[alias ?? font.name] = font;
        }
    }
}
