/*
 * Builds Unity colours from a six-digit hex string or from 0–255 channel integers.
 */
using System.Globalization;
using UnityEngine;
using Color = UnityEngine.Color;

public class ColorUtil
{
    public static Color HexToColor(string hex)
    {
        // Convert hexadecimal to decimal
        byte r = byte.Parse(hex.Substring(0,2), NumberStyles.HexNumber);
        byte g = byte.Parse(hex.Substring(2,2), NumberStyles.HexNumber);
        byte b = byte.Parse(hex.Substring(4,2), NumberStyles.HexNumber);

        // Alpha is always fully opaque, and characters after the sixth are ignored. For example,
        // "FF8000" gives r 255, g 128 and b 0.
        return new Color32(r,g,b,255);
    }

    public static Color RgbToColor(int r, int g, int b, int a = 255)
    {
        return new Color(r / 255f, g / 255f, b / 255f, a / 255f);
    }
}
