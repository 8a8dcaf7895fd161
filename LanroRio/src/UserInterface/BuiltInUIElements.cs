using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace LanroRio.UserInterface
{
    public class BuiltInUIElements
    {
        public BuiltInUIElements()
        {
        }

        /// <summary>
        /// Text and face are fixed at construction; there are no setters.
        /// </summary>
        public class Label : BaseUIElement
        {
            private SpriteFont _Face;
            private string _Text;

            #region Constructors
            /// <summary>
	        /// Constructor that takes all the possible parameters.
	        /// </summary>
	        /// <param name="assetID">Asset ID</param>
	        /// <param name="parent">Reference to parent element</param>
	        /// <param name="x">X-coordinate of label</param>
	        /// <param name="y">Y-coordinate of label</param>
	        /// <param name="text">Text for label</param>
	        /// <param name="font">Font object</param>
	        public Label(short assetID, UI ui, BaseUIElement parent, int x, int y, string text, Font font) : base(assetID, ui, parent, x, y, font.Color)
	        {
	            this._Text = text;
	            this._Face = font.Face;
	        }
            
	        /// <summary>
	        /// The asset ID defaults to -1.
	        /// </summary>
	        /// <param name="parent">Reference to parent element</param>
	        /// <param name="x">X-coordinate of label</param>
	        /// <param name="y">Y-coordinate of label</param>
	        /// <param name="text">Text for label</param>
	        /// <param name="font">Font object</param>
	        public Label(UI ui, BaseUIElement parent, int x, int y, string text, Font font) : this(-1, ui, parent, x, y, text, font)
	        {
	        }
            
            /// <summary>
	        /// The asset ID defaults to -1 and the label has no parent.
	        /// </summary>
	        /// <param name="x">X-coordinate of label</param>
	        /// <param name="y">Y-coordinate of label</param>
	        /// <param name="text">Text for label</param>
	        /// <param name="font">Font object</param>
	        public Label(UI ui, int x, int y, string text, Font font) : this(-1, ui, null, x, y, text, font)
	        {
	        }
            #endregion

            #region Properties

            /// <summary>
            /// Gets the face SpriteFont that is currently being used by the label.
            /// </summary>
            /// <value>
            /// Returns a SpriteFont that contains the information from what
            /// font the Label uses.
            /// </value>
            public SpriteFont Face
            {
                get { return this._Face; }
            }

            /// <summary>
            /// Gets the text that is currently being displayed.
            /// </summary>
            /// <value> 
            /// Returns a string that contains the text being drawn
            /// by this UILabel element.
            /// </value>
            public string Text
            {
                get { return this._Text; }
            }
            #endregion

            /// <summary>
            /// Releases resources associated with this Label object.
            /// </summary>
            public override void Dispose()
            {
                // Text is reset to an empty string rather than null, so Draw after Dispose passes
                // no null text, though the face is null by then.
                this._Text = "";
                this._Face = null;

                base.Dispose();
            }
	        /// <summary>
	        /// Draws the label with a black drop shadow.
	        /// </summary>
	        /// <param name="batch">Spritebatch passed by system</param>
	        public override void Draw(SpriteBatch batch)
	        {
	            // The shadow is drawn first, one pixel left and one down, so the coloured text
	            // drawn next lands on top of it; swapping the two calls would hide the text behind
	            // its shadow.
	            batch.DrawString(this._Face, this._Text, new Vector2(X-1, Y + 1), Color.Black);
	            batch.DrawString(this._Face, this._Text, new Vector2(X, Y), Color);
	        }
        }

        public class Button : BaseUIElement
        {
            #region Variables
            private short _OverGraphic;
            private short _PressGraphic;
            #endregion

            #region Constructor
            /// <summary>
            /// A button made this way has no parent element.
            /// </summary>
            public Button(UI refUI, short baseGraphic, short overGraphic, 
                short pressGraphic, int x, int y) : this(refUI, null, baseGraphic, overGraphic, pressGraphic, x, y)
            {
                
            }

            public Button(UI refUI, BaseUIElement parent, short baseGraphic, 
                short overGraphic, short pressGraphic, int x, int y) : base(baseGraphic, refUI, parent, x, y, Color.White)
            {
                this._OverGraphic = overGraphic;
                this._PressGraphic = pressGraphic;
            }
            #endregion

            #region Properties
            public short OverGraphic
            {
                get { return this._OverGraphic; }
            }

            public short PressGraphic
            {
                get { return this._PressGraphic; }
            }
            #endregion

            public override void Dispose()
            {
                base.Dispose();
            }

            public override void Update()
            {
                base.Update();
            }

            public override void Draw(SpriteBatch batch)
            {
                // Elements are matched by the hash code of their ID, so the hover graphic shows
                // only while this button is the UI's active element; ActiveElement must be
                // non-null whenever a button is drawn.
                if (ParentUI.ActiveElement.HashCode == this.ID.HashCode)
                {
                    // Only the over graphic is ever drawn here; the press graphic is stored and
                    // exposed but not used by Draw.
                    base.Draw(batch, this._OverGraphic);
                }
                else
                    base.Draw(batch);
            }
        }

        public class TestButton : Button
        {
            /// <summary>
            /// Fixed asset IDs 2, 3 and 4 are used for the base, over and press graphics, in that
            /// order.
            /// </summary>
            public TestButton(UI refUI, int x, int y) : base(refUI, 2, 3, 4, x, y)
            {
                
            }
        }
    }
}
