/*
 * Blend modes with explicit integer values 0 to 12, ending in three custom slots, so each name
 * keeps a fixed number.
 */
using UnityEngine;

namespace FairyGUI
{
    public enum BlendMode
    {
        Normal = 0,
        None = 1,
        Add = 2,

        Multiply = 3,
        Screen = 4,
        Erase = 5,
        Mask = 6,
        Below = 7,
        Off = 8,
        One_OneMinusSrcAlpha = 9,

        Custom1 = 10,
        Custom2 = 11,
        Custom3 = 12
    }
}
