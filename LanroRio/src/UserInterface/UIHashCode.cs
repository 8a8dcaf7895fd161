/*
 * Wraps a uint hash, taken from the UI's NewUIHash or given directly, and converts implicitly both
 * ways.
 */
using System;

namespace LanroRio.UserInterface
{
    public class UIHashCode
    {
        private uint _HashCode;
        public uint HashCode { get { return _HashCode; } }

        public UIHashCode(UI ui) { this._HashCode = ui.NewUIHash(); }

        public UIHashCode(uint i) { this._HashCode = i; }

        /// <summary>
        /// A null wrapper throws NullReferenceException.
        /// </summary>
        public static implicit operator uint(UIHashCode hc) { return hc.HashCode; }

        public static implicit operator UIHashCode(uint i) { return new UIHashCode(i); }
    }
}
