/*
 * Pairs a font ID with a color. Face looks the SpriteFont up in FontSystem.FontHash on each
 * access, so that table must be filled before Face is read.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using LanroRio.Utility;
using LanroRio._2D;

namespace LanroRio.UserInterface
{
    public class Font
    {
        private short _FontID;
        private Color _Color;

        public Font(short fontID,Color color)
        {
            _FontID = fontID;
            _Color = color;
        }

        public virtual void Dispose()
        { }

        public SpriteFont Face { get { return FontSystem.FontHash[_FontID]; } }

        public Color Color { get { return _Color; } }
    }
}
