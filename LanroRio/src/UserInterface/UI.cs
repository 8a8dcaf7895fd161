namespace LanroRio.UserInterface
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using LanroRio.Utility;
    using System.Collections.Generic;

    /// <summary>
    /// This class owns every element by hash. MasterGumps lists the top-level panels, and only
    /// those are drawn directly; each draws its own children.
    /// </summary>
    public class UI
    {
        private UIHashCode              _ActiveElement;     //  Currently focused UI Element
        private ComboList<UIHashCode>   _MasterGumps;       //  If UI Element is an MasterGump, it's hash is stored here
        private ComboList<BaseUIElement>     _UIElements;        //  Hashed UI Element list for referencing
        private uint                    _LastUIHash;        //  Hash counter for referencing
        #region Class Create & Destroy
        public UI()
        {
            _LastUIHash = 0;
            _MasterGumps = new ComboList<UIHashCode>();
            _UIElements = new ComboList<BaseUIElement>();
            _ActiveElement = 0;
        }
        public void Dispose()
        {
            _LastUIHash = 0;
            _MasterGumps.Dispose();
            foreach (BaseUIElement el in _UIElements)
                el.Dispose();
            _UIElements.Dispose();
        }
        #endregion

        #region Variables
        /// <summary>
        /// Gets the currently focused ui element, if no focused element results will be 0.
        /// </summary>
        public UIHashCode ActiveElement
        {
            get
            {
                return _ActiveElement;
            }
            set
            {
                if (_ActiveElement != value)
                {
                    _ActiveElement = value;
                    OnActiveElementChange();
                }
            }
        }
        /// <summary>
        /// Gets a read-only master gump hash.
        /// </summary>
        public ComboList<UIHashCode> MasterGumps
        {
            get
            {
                return _MasterGumps;
            }
        }

        public ComboList<BaseUIElement> UIElements
        {
            get
            {
                return _UIElements;
            }
        }

        public uint LastUIHash
        {
            get
            {
                return _LastUIHash;
            }
        }

        /// <summary>
        /// A missing key returns null rather than throwing, because the exception is swallowed.
        /// </summary>
        public BaseUIElement this[uint i]
        {
            get
            {
                try
                {
                    return _UIElements[i];
                }
                catch
                {
                    return null;
                }
            }
        }

        public BaseUIElement this[string s]
        {
            get
            {
                try
                {
                    return _UIElements[s];
                }
                catch
                {
                    return null;
                }
            }

        }

        /// <summary>
        /// This can throw when there are elements but no master gumps.
        /// </summary>
        public BaseUIElement TopMaster
        {
            get
            {
                if (_UIElements.Count > 0)
                    return _UIElements[MasterGumps.Top];
                return null;
            }
        }
        #endregion

        public static int DefaultPadding = 5;

        #region Events
        /// <summary>
        /// Gets the next available Unique Hash Id in the UI class.
        /// </summary>
        public uint NewUIHash()
        {
            // Hash ids start at 1 because 0 means that no element is active.
            _LastUIHash++;
            return _LastUIHash;
        }
        /// <summary>
        /// Adds a Master Gump to the Gump hash and refreshed then sorts the HashStack
        /// </summary>
        public UIHashCode AddGump(BaseUIElement el)
        {
            // Queued children are registered before the gump itself. The queue is then replaced
            // with a fresh list, so calling AddGump again does not add the children twice.
            foreach (BaseUIElement sub in el.ChildrenToBuild)
                _UIElements.Add(sub, sub.ID, el.ChildrenToBuild.XRefbyID(sub.ID));
            el.ChildrenToBuild = new ComboList<BaseUIElement>();
            // The element is not yet in the UI here, so this call has no effect. Ordering comes
            // from the Add that follows.
            el.BringToFront();
            return _MasterGumps.Add(_UIElements.Add(el, el.ID), el.ID);
        }
        /// <summary>
        /// Adds a Master Gump to the Gump hash and refreshed then sorts the HashStack
        /// </summary>
        public UIHashCode AddGump(BaseUIElement el, string uname)
        {
            // Reusing a unique name throws rather than replacing the existing element.
            if (_UIElements[uname] != null)
                throw (new System.Exception(string.Format("Static Element Unique Name Already Exists! : {0}\n  >UI.AddGump<", uname)));
            foreach (BaseUIElement sub in el.ChildrenToBuild)
                _UIElements.Add(sub, sub.ID, el.ChildrenToBuild.XRefbyID(sub.ID));
            // The queue is disposed here rather than replaced, unlike the unnamed overload.
            el.ChildrenToBuild.Dispose();
            el.BringToFront();
            return _MasterGumps.Add(_UIElements.Add(el, el.ID, uname), el.ID);
        }

        /// <summary>
        /// Disposes of a specific UI element as well as it's children, if applicable.
        /// </summary>
        public bool DisposeElement(UIHashCode hc)
        {
            if (_UIElements.Contains(hc))
            {
                BaseUIElement bue = _UIElements[hc];
                if (bue != null)
                {
                    // Children are disposed depth first, before their parent clears its own child
                    // list.
                    if (bue.Children != null && bue.Children.Count > 0)
                        foreach (UIHashCode hashC in bue.Children)
                            DisposeElement(hashC);
                    _UIElements[hc].Dispose();
                    _UIElements.Remove(hc);
                }
            }
            if (_MasterGumps.Contains(hc))
                _MasterGumps.Remove(hc);
            return true;
        }
        internal void Draw(SpriteBatch batch)
        {
            // Master gumps are drawn bottom first, so the top of the stack is drawn last and
            // appears in front.
            foreach (UIHashCode hc in _UIElements.StackReverse)
                if (_MasterGumps.Contains(hc))
                    UIElements[hc].Draw(batch);

        }

        public void Update()
        {
            // Focus follows the top element each frame. When that element is a child, its parent
            // gets focus, which matches how OnPressDown routes input.
            if (_UIElements.Top != null)
            {
                if (_UIElements.Top.Parent != null)
                    ActiveElement = _UIElements.Top.Parent;
                else
                    ActiveElement = _UIElements.Top.ID;
            }

            foreach (UIHashCode hc in _UIElements.StackReverse)
                this[hc].Update();
        }

        private void OnActiveElementChange()
        {
            // Changing focus resets the newly focused element's tab position to its first stop;
            // with no focus (0) or an unregistered hash there is nothing to reset.
            if (_UIElements.Contains(ActiveElement))
                _UIElements[ActiveElement].CurrentTabStop = 0;
        }

        internal void OnPressDown(object o)
        {
        }
        #endregion
    }
}
