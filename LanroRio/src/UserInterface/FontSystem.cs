/*
 * Shared tables of sprite fonts and Font objects keyed by short ID, both null until assigned.
 */
using System.Collections.Generic;

using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace LanroRio.UserInterface
{
    public static class FontSystem
    {
        public static Dictionary<short,SpriteFont> FontHash = null;
        public static Dictionary<short, Font> Fonts = null;
    }
}
