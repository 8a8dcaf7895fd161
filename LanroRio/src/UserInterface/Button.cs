/*
 * Draws a clickable element that shows its over graphic while it holds its parent's current tab
 * stop, and otherwise draws as its base does. A left click calls Do only while the parent is the
 * UI's active element. Do is an empty virtual hook, so subclasses give the button its action.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using LanroRio.Utility;

namespace LanroRio.UserInterface
{
    public class Button : BaseUIElement
    {
        private short _OverGraphic;
        private short _PressGraphic;

        public Button(UI refUI,short baseGraphic,short overGraphic,short pressGraphic,int x,int y)
            : this(refUI, null, baseGraphic, overGraphic, pressGraphic, x, y)
        { }

        public Button(UI refUI,BaseUIElement parent, short baseGraphic, short overGraphic, short pressGraphic, int x, int y)
            : base(baseGraphic, refUI, parent, x, y, Color.White)
        {
            _OverGraphic = overGraphic;
            _PressGraphic = pressGraphic;
        }

        public override void Dispose()
        {
            base.Dispose();
        }

        public short OverGraphic { get { return _OverGraphic; } }

        public short PressGraphic { get { return _PressGraphic; } }

        public override void Draw(SpriteBatch batch)
        {
            // The checks run left to right and stop at the first false one. They test that the
            // parent is the active element, that it has at least one tab stop, and that the
            // current tab stop equals this button's ID hash. Because && stops early, TabStops is
            // never indexed when it is empty.
            if (((ParentUI.ActiveElement == Parent) && ParentUI[Parent].TabStops.Count > 0) && (ParentUI[Parent].TabStops[ParentUI[Parent].CurrentTabStop] == ID.HashCode))
                batch.Draw(UIAssetManager.UIAssets[OverGraphic], new Vector2(AdjustedX, AdjustedY), LanroRio.Utility.Colors.From(Color, Alpha));
            else
                base.Draw(batch);
        }

        public virtual void Do(object info)
        { }

        public override bool OnLeftClick()
        {
            // Do runs only while the parent is active, but base.OnLeftClick runs either way, and
            // its result is returned.
            if (ParentUI.ActiveElement == Parent)
                Do(null);

            return base.OnLeftClick();
        }
    }
}
