/*
 * Draws a text string with a one-pixel black outline on its left and upper sides under the text in
 * the font's color. Its area is measured from the string with the SpriteFont, so bounds follow the
 * current Text.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using LanroRio.Utility;

namespace LanroRio.UserInterface
{
    public class Label : BaseUIElement
    {
        private SpriteFont _Face = null;
        private string _Text;

        /// <summary>
        /// The color and SpriteFont are read from font once, here, so a null font throws. Later
        /// changes to the font tables do not reach this label.
        /// </summary>
        public Label(short assetID, UI ui, BaseUIElement parent, int x, int y,string text,Font font)
            : base(assetID, ui, parent, x, y, font.Color)
        {
            _Text = text;
            _Face = font.Face;
        }

        /// <summary>
        /// These overloads pass asset ID -1 on to the full constructor.
        /// </summary>
        public Label(UI ui, BaseUIElement parent, int x, int y,string text,Font font)
            : this(-1, ui, parent, x, y, text, font)
        { }

        public Label(UI ui, int x, int y,string text,Font font)
            : this(-1, ui, null, x, y, text, font)
        { }

        public override void Dispose()
        {
            _Text = "";
            _Face = null;
            base.Dispose();
        }

        public SpriteFont Face { get { return _Face; } }

        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }

        /// <summary>
        /// The string is measured on every access, so Area and AdjustedArea track Text changes.
        /// Area starts at X, Y and AdjustedArea at the adjusted position.
        /// </summary>
        public override Rectangle Area
        {
            get
            {
                 return new Rectangle(X, Y, (int)_Face.MeasureString(_Text).X, (int)_Face.MeasureString(_Text).Y);
            }
        }

        public override Rectangle AdjustedArea
        {
            get
            {
                return new Rectangle(AdjustedX, AdjustedY, (int)_Face.MeasureString(_Text).X, (int)_Face.MeasureString(_Text).Y);
            }
        }

        /// <summary>
        /// The base draws first. Black copies then go one pixel left, up-left and up, and the
        /// colored text is drawn last on top of them.
        /// </summary>
        public override void Draw(SpriteBatch batch)
        {
            base.Draw(batch);

            batch.DrawString(_Face, _Text, new Vector2(AdjustedX - 1,AdjustedY), Color.Black);
            batch.DrawString(_Face, _Text, new Vector2(AdjustedX - 1, AdjustedY - 1), Color.Black);
            batch.DrawString(_Face, _Text, new Vector2(AdjustedX, AdjustedY - 1), Color.Black);

            batch.DrawString(_Face, _Text, new Vector2(AdjustedX,AdjustedY),Color);
        }
    }
}
