/*
 * Runs one full-screen scene: it holds an optional background texture and a UI of elements, and it
 * fades its tint out when it has a set duration. Each Update passes the mouse and keyboard state,
 * with this screen, to Input. It then starts the timer on the first call and steps the fade. Draw
 * paints the background stretched over the display and then the UI on top. The click and key
 * handlers route input to UI elements through the UI's element list. A screen with no duration
 * never fades and never marks itself Disposed.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using LanroRio.UserInterface;

namespace LanroRio
{
    public class GameScreen
    {
        private bool                _Active;
        // Time object is supposed to close after.
        private System.TimeSpan     _Duration;
        // Time object was generated.
        private System.DateTime     _Created;
        // Designates that the object should close.
        private bool                _Disposed;
        private UI                  _UI;
        private short               _Background;
        private Color               _FadeColor;
        #region Create & Destroy

        /// <summary>
        /// OnOpen is called last, from this base constructor, so a subclass override runs before
        /// that subclass's own constructor body has run.
        /// </summary>
        public GameScreen(short backgroundAsset, System.TimeSpan duration)
        {
            _FadeColor = Color.White;
            _Disposed = false;
            _Duration = duration;
            _Created = System.DateTime.Now;
            _UI = new LanroRio.UserInterface.UI();
            _Background = backgroundAsset;
            _Active = false;
            OnOpen();
        }

        public GameScreen(short backgroundAsset)
            : this(backgroundAsset, System.TimeSpan.Zero)
        {

        }
        /// <summary>
        /// A background of -1 means none is drawn, since Draw only draws indexes of 0 or more.
        /// </summary>
        public GameScreen()
            : this(-1, System.TimeSpan.Zero)
        {
        }
        public GameScreen(System.TimeSpan duration)
            : this(-1,duration)
        {
   
        }

        /// <summary>
        /// Dispose leaves the Disposed flag as it was. After this call UI is null.
        /// </summary>
        public virtual void Dispose()
        {
            OnClose();
            if (_UI != null)
                _UI.Dispose();
            _UI = null;
        }
        #endregion

        #region Properties
        public bool Active
        {
            get
            {
                return _Active;
            }
        }

        public System.TimeSpan Duration
        {
            get
            {
                return _Duration;
            }
        }

        public System.DateTime Created
        {
            get
            {
                return _Created;
            }
        }

        /// <summary>
        /// This is only a flag. Update sets it when a timed screen expires, and the screen itself
        /// takes no other action on it.
        /// </summary>
        public bool Disposed
        {
            get
            {
                return _Disposed;
            }
            set
            {
                _Disposed = value;
            }
        }

        public UI UI
        {
            get
            {
                return _UI;
            }
            set
            {
                _UI = value;
            }
        }

        public short Background
        {
            get
            {
                return _Background;
            }
        }

        #endregion

        #region Events
        public virtual void Update()
        {
            #region Input

            MouseState mouse = Mouse.GetState();
            KeyboardState keys = Keyboard.GetState();

            Input.ParseMouse(mouse, this);
            Input.ParseKeys(keys, this);

            #endregion

            // The first Update restamps _Created, so the duration counts from the first frame
            // rather than from construction.
            if (!_Active)
                _Created = System.DateTime.Now;

            _Active = true;

            // A zero or negative duration skips both the fade and the closing.
            if (_Duration > System.TimeSpan.Zero)
            {
                System.TimeSpan Current = System.DateTime.Now - _Created;              //  Elapsed since object creation
                // The fade window is from duration minus 2 s to the duration. For 5 s, it runs
                // from 3 s to 5 s elapsed. For a duration under 2 s, Offset is negative and the
                // fade starts at once.
                System.TimeSpan Offset = System.TimeSpan.FromMilliseconds(_Duration.TotalMilliseconds - System.TimeSpan.FromSeconds(2).TotalMilliseconds);       //  Fading starts 2 seconds before the duration ends
                if ((_Duration > System.TimeSpan.Zero)
                    && Current >= Offset
                    && Current <= _Duration)
                {
                    System.TimeSpan Remaining = System.TimeSpan.FromMilliseconds(_Duration.TotalMilliseconds - Current.TotalMilliseconds);
                    // Inside the window, Remaining goes from 2000 ms to 0, so each channel scales
                    // from 255 down to 0. For example, 500 ms left gives 255 × 0.25 = 63.75, which
                    // is 63 as a byte. Alpha stays 255. After the window the last value is kept,
                    // so the tint stays near black.
                    _FadeColor.R = (byte)(255 * (float)(Remaining.TotalMilliseconds / 2000));
                    _FadeColor.G = (byte)(255 * (float)(Remaining.TotalMilliseconds / 2000));
                    _FadeColor.B = (byte)(255 * (float)(Remaining.TotalMilliseconds / 2000));
                }
                // The screen is marked one second after the duration ends, so with a 5 s duration
                // it is marked at 6 s, after a second held at the final tint.
                if ((_Duration > System.TimeSpan.Zero) && (Current >= _Duration + System.TimeSpan.FromSeconds(1)))
                    _Disposed = true;
            }

            if (_UI != null)
                _UI.Update();
        }
        public virtual void Draw(SpriteBatch batch)
        {
            if (_Background >= 0)
                batch.Draw(LanroRio.UserInterface.UIAssetManager.UIAssets[_Background], new Rectangle(0, 0, LanroRio.XNADisplay.SystemDisplayInfo.Width, LanroRio.XNADisplay.SystemDisplayInfo.Height), _FadeColor);

            if (_UI != null)
                _UI.Draw(batch);
        }
        public virtual void OnClose()
        {

        }
        public virtual void OnOpen()
        {

        }
        /// <summary>
        /// The elements are walked in Stack order, and only the first one whose absolute area holds
        /// the point gets the click. An element with a negative AssetID has an empty area and is
        /// never hit.
        /// </summary>
        public virtual void OnLeftClick(int x, int y)
        {
            Point p = new Point(x, y);

            foreach (uint serial in _UI.UIElements.Stack)
            {
                if (_UI.UIElements[serial].AdjustedArea.Contains(p))
                {
                    if (_UI.UIElements[serial].Children == null || _UI.UIElements[serial].Children.Count < 1)     // If UIElement does not have children
                        _UI.UIElements[serial].OnLeftClick();
                    else
                    {                                                       // If The UIElement has children
                        // Only the first child whose area holds the point is tried. If it returns
                        // false, as the base OnLeftClick does, or no child matches, the parent
                        // gets the click. Grandchildren are not searched.
                        bool success = false;
                        foreach (UIHashCode hc in _UI.UIElements[serial].Children)
                        {
                            if (_UI.UIElements[hc].AdjustedArea.Contains(p))
                            {
                                success = _UI.UIElements[hc].OnLeftClick();
                                break;
                            }
                        }
                        if (!success)
                            _UI.UIElements[serial].OnLeftClick();
                    }
                    break;
                }
            }
        }
        public virtual void OnRightClick(int x, int y)
        {
            Point p = new Point(x, y);
            foreach (uint serial in _UI.UIElements.Stack)
            {
                // Like left clicks, right clicks test the absolute AdjustedArea, and skip elements
                // without an asset.
                if (_UI.UIElements[serial].AssetID >= 0 && _UI.UIElements[serial].AdjustedArea.Contains(p))
                {
                    // Unlike left clicks, children are not searched separately, and the first
                    // element hit ends the loop.
                    _UI.UIElements[serial].OnRightClick();
                    break;
                }
            }
        }
        public virtual void OnDoubleClick(int x, int y)
        {
        }
        public virtual void OnPressDown(object o)
        {
            // 0 means nothing is focused. A focused child passes the key to its direct parent,
            // only one level up.
            if (_UI.ActiveElement != 0)
            {
                if (_UI[_UI.ActiveElement].Parent != null)
                {
                    _UI[_UI[_UI.ActiveElement].Parent].OnPressDown(o);
                }
                else
                    _UI[_UI.ActiveElement].OnPressDown(o);
            }
        }

        #endregion
    }
}
