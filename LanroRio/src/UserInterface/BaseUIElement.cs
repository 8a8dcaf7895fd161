namespace LanroRio.UserInterface
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using LanroRio.XNADisplay;
    using System.Collections.Generic;
    using LanroRio.Utility;

    /// <summary>
    /// A panel or control placed relative to its parent. Parent and children are kept as hash codes
    /// that are resolved through the owning UI, not as object references.
    /// </summary>
    public class BaseUIElement
    {
        #region Globals

        /// <summary>
        /// Children queued here are moved into the UI's element list by UI.AddGump. Until then they
        /// cannot be resolved through the UI.
        /// </summary>
        private ComboList<BaseUIElement>         _ChildrenToBuild;   //  Child Element Build Queue
        private short                   _AssetID;
        //------------
        private int                     _Alpha;             //  Alpha Channel
        private Color                   _Color;             //  Color Tint Value
        private int                     _X;                 //  X Position
        private int                     _Y;                 //  Y Position
        private List<UIHashCode>        _TabStops;          //  Hash List of UI Controls for Keyboard Navigation
        private int                     _CurrentTabStop;    //  The current keyboard focused control (tabstop)
        //------------
        private UIHashCode              _ID;                //  Unique Hash Code of UI Element
        private List<UIHashCode>        _Children;          //  Ordered Hashlist of relative children elements
        private UIHashCode              _Parent;            //  Unique Hash Code of it's direct parent. is NULL if top element
        private UI                      _ParentUI;          //  Parent UI Class
        //------------
        #endregion

        #region Create & Destroy
        public BaseUIElement(short assetID, UI refUI) : this(assetID, refUI, null) { }
        /// <summary>
        /// Defines the UIElement with a parent element.
        /// </summary>
        public BaseUIElement(short assetID, UI refUI, BaseUIElement parent) : this(assetID, refUI, parent, 0, 0, Color.White) { }
        /// <summary>
        /// Defines the UIElement with position and color parameters.
        /// </summary>
        public BaseUIElement(short assetID, UI refUI, BaseUIElement parent, int x, int y, Color color)
        {
            _TabStops = new List<UIHashCode>();
            #region Set Unique ID
            _ID = new UIHashCode(refUI);
            #endregion

            _Children = new List<UIHashCode>();
            _ChildrenToBuild = new ComboList<BaseUIElement>();

            #region Set Parent
            _Parent = null;
            if (parent != null)
                _Parent = parent.ID;
            #endregion
            _ParentUI = refUI;
            _X = x;
            _Y = y;
            _Color = color;
            // The default alpha is 220 of 255, so elements draw slightly translucent unless a
            // subclass changes it.
            _Alpha = 220;
            _AssetID = assetID;
        }
        /// <summary>
        /// Disposes of the current UI Element.
        /// </summary>
        public virtual void              Dispose()
        {
            _ID = 0;

            _Children = null;
            _ChildrenToBuild.Dispose();

            _TabStops = null;
            _Parent = null;
            _ParentUI = null;
        }
        #endregion

        #region Properties
        public ComboList<BaseUIElement> ChildrenToBuild
        {
            get
            {
                return _ChildrenToBuild;
            }
            set
            {
                _ChildrenToBuild = value;
            }
        }

        /// <summary>
        /// Gets the asset ID of the UI Element.
        /// </summary>
        public short AssetID 
        {
            get
            {
                return _AssetID;
            }
        }
        /// <summary>
        /// Gets the alpha value of the Gump
        /// </summary>
        public int Alpha
        {
            get
            {
                return _Alpha;
            }
        }
        /// <summary>
        /// Gets or sets the color value of the Gump
        /// </summary>
        public Color Color
        {
            get
            {
                return _Color;
            }
            set
            {
                _Color = value;
            }
        }

        /// <summary>
        /// Returns the relative Asset rectangle.
        /// </summary>
        public virtual Rectangle Area
        {
            get
            {
                // An AssetID below zero yields an empty rectangle. Such an element has no size and
                // is never hit by click tests.
                if (_AssetID >= 0)
                    return new Rectangle(_X, _Y, UIAssetManager.UIAssetHash[_AssetID].Size.X, UIAssetManager.UIAssetHash[_AssetID].Size.Y);
                return new Rectangle();
            }
        }

        /// <summary>
        /// Returns the absolute Asset rectangle.
        /// </summary>
        public virtual Rectangle AdjustedArea
        {
            get
            {
                if (_AssetID >= 0)
                    return new Rectangle(AdjustedX, AdjustedY, UIAssetManager.UIAssetHash[_AssetID].Size.X, UIAssetManager.UIAssetHash[_AssetID].Size.Y);
                return new Rectangle();
            }
        }

        /// <summary>
        /// Returns the relative center point of the UI Element.
        /// </summary>
        public virtual Point LocalCenterPoint
        {
            get
            {
                return new Point(Area.Width / 2, Area.Height / 2);
            }
        }

        /// <summary>
        /// Returns the absolute center point of the UI Element.
        /// </summary>
        public virtual Point AbsoluteCenterPoint
        {
            get
            {
                return new Point(AdjustedArea.X + AdjustedArea.Width / 2, AdjustedArea.Y + AdjustedArea.Height / 2);
            }
        }

        /// <summary>
        /// Gets or sets the X position of the UI Element.
        /// </summary>
        public int X
        {
            get
            {
                return _X;
            }
            set
            {
                _X = value;
            }
        }
        /// <summary>
        /// Gets or sets the Y position of the UI Element.
        /// </summary>
        public int Y
        {
            get
            {
                return _Y;
            }
            set
            {
                _Y = value;
            }
        }

        /// <summary>
        /// Gets the Final X position of the UI Element
        /// </summary>
        public int AdjustedX
        {
            get
            {
                if (_Parent == null)
                    return _X;
                // Absolute position is the sum of all ancestors' offsets. A parent that is not in
                // the UI, or that has been disposed, resolves to null here and throws.
                return _ParentUI[_Parent].AdjustedX + _X;
            }
        }
        /// <summary>
        /// Gets the Final Y position of the UI Element
        /// </summary>
        public int AdjustedY
        {
            get
            {
                if (_Parent == null)
                    return _Y;
                return _ParentUI[_Parent].AdjustedY + _Y;
            }
        }

        /// <summary>
        /// Gets a ordered list of tabstops - eg: objects that can be navigated via keyboard.
        /// </summary>
        public List<UIHashCode> TabStops
        {
            get
            {
                return _TabStops;
            }
        }

        public int CurrentTabStop
        {
            get
            {
                // The index wraps to 0 when it reaches or passes the tab-stop count. It is not
                // clamped when negative.
                if (_CurrentTabStop >= _TabStops.Count)
                    _CurrentTabStop = 0;
                return _CurrentTabStop;
            }
            set
            {
                _CurrentTabStop = value;
            }
        }

        /// <summary>
        /// Gets the unique UIElement Hash.
        /// </summary>
        public UIHashCode ID
        {
            get
            {
                return _ID;
            }
        }

        /// <summary>
        /// Gets the children of UI Element ordered by ID
        /// </summary>
        public List<UIHashCode> Children
        {
            get
            {
                return _Children;
            }
        }

        /// <summary>
        /// Gets the parent's ID, if parent is null, returns null.
        /// </summary>
        public UIHashCode Parent
        {
            get
            {
                return _Parent;
            }
        }

        /// <summary>
        /// Gets the UI Element's parent UI Class.
        /// </summary>
        public UI ParentUI
        {
            get
            {
                return _ParentUI;
            }
        }
        #endregion

        #region Functions
        /// <summary>
        /// Allows the ability to quickly line up UI elements in the X-Axis
        /// </summary>
        public void NextX(BaseUIElement be)
        {
            // This positions the element at the right edge of the given element's relative area
            // plus DefaultPadding. For example, if the element is at X 10 with width 40, the
            // result is 55.
            _X = be.Area.X + be.Area.Width + UI.DefaultPadding;
        }
        /// <summary>
        /// Allows the ability to quickly line up UI elements in the Y-Axis
        /// </summary>
        public void NextY(BaseUIElement be)
        {
            _Y = be.Area.Y + be.Area.Height + UI.DefaultPadding;
        }
        /// <summary>
        /// Centers the UIElement's X Position to the parent.
        /// </summary>
        public void CenterToParent(BaseUIElement be)
        {
            // This centres within the given element's own width in local coordinates, which suits
            // children of that element. CenterToRelative adds the element's X to centre beside it
            // as a sibling.
            X = be.LocalCenterPoint.X - (Area.Width / 2);
        }
        /// <summary>
        /// Centers against the element, not the item, for spacing.
        /// </summary>
        public void CenterToRelative(BaseUIElement be)
        {
            X = be.LocalCenterPoint.X + be.X - (Area.Width / 2);
        }

        /// <summary>
        /// Centers UI Element horizontally to the display
        /// </summary>
        public void Center()
        {
            X = SystemDisplayInfo.Width / 2 - Area.Width / 2;
        }

        /// <summary>
        /// Moves the UIElement to the top of the order for drawing and hit detection; will not effect children positions.
        /// </summary>
        public void BringToFront()
        {
            if (_ParentUI != null)
                if (_ParentUI.UIElements.Contains(_ID))
                    _ParentUI.UIElements.BringToFront(_ID);
        }
        #endregion

        #region Events
        public virtual void Draw(SpriteBatch batch)
        {
            // Children are drawn after the element itself, so they appear on top of it. Entries
            // missing from the UI are skipped.
            if (_AssetID >= 0)
                batch.Draw(UIAssetManager.UIAssets[_AssetID], new Vector2(AdjustedX, AdjustedY), Colors.From(_Color, _Alpha));
            foreach (UIHashCode hc in _Children)
                if(_ParentUI[hc] != null)
                    _ParentUI[hc].Draw(batch);
        }
        /// <summary>
        /// This draws with an explicit asset instead of the element's own and does not draw its
        /// children.
        /// </summary>
        public virtual void Draw(SpriteBatch batch, short assetID)
        {
            batch.Draw(UIAssetManager.UIAssets[assetID], new Vector2(AdjustedX, AdjustedY), Colors.From(_Color, _Alpha));
        }
        
        public virtual void Update()
        {

        }

        public virtual bool OnLeftClick()
        {
            return false;
        }
        public virtual void OnRightClick()
        {
        }

        public virtual void OnPressDown(object o)
        {
        }

        #endregion
    }
}
