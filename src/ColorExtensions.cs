using UnityEngine;

/// <summary>
/// Returns a copy of a color with its RGB kept and its alpha replaced.
/// </summary>
public static class ColorExtensions
{
    public static Color ColorWithAlpha(this Color color, float alpha)
    {
        return new Color(color.r, color.g, color.b, alpha);
    }
}
