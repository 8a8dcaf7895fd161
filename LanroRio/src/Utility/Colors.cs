/*
 * Makes a color with the given alpha, clamping the alpha to 0–255 first, so 300 becomes 255.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace LanroRio.Utility
{
    public static class Colors
    {
        public static Color From(Color c, int alpha)
        {
            if (alpha < 0)
                alpha = 0;
            if (alpha > 255)
                alpha = 255;
            return new Color(c, (byte)alpha);
        }
    }
}
