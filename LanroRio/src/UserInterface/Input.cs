/*
 * Turns polled keyboard and mouse states into GameScreen events by keeping each button's state in
 * static dictionaries between calls. ParseKeys and ParseMouse each build their dictionary on first
 * use, then compare the current state with the stored IsPressed to find edges. The Down key fires
 * OnPressDown once per press. Mouse buttons fire on release, and a press that starts soon after
 * the previous one is marked as a double press. All state is static, so every caller shares it.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Input;

using LanroRio._2D;

namespace LanroRio.UserInterface
{
    public static class Input
    {
        public enum KeyboardButtons
        {
            One,
            Two,
            Four,
            Five,
            Seven,
            Eight,
            Num,
            Slash,
            Delete,
            End,
            Up,
            Down,
            Left,
            Right
        }

        public enum MouseButtons
        {
            Left,
            Right,
            Middle
        }

        /// <summary>
        /// IsPressed is the state seen at the previous poll. LastPress is refreshed on every poll
        /// while the key is held, so PressLag counts from the last held poll, not from the first.
        /// </summary>
        public class KeyData
        {
            public bool IsPressed = false;
            public DateTime LastPress;

            /// <summary>
            /// While LastPress is still its default DateTime.MinValue, the lag is enormous, so a
            /// first press can never count as a double press.
            /// </summary>
            public TimeSpan PressLag { get { return DateTime.Now - LastPress; } }
        }

        /// <summary>
        /// DoublePress is decided when a press begins and read when it is released.
        /// </summary>
        public class MouseData
        {
            public bool IsPressed = false;
            public bool DoublePress = false;
            public bool SinglePress = false;
            public DateTime LastPress;

            public TimeSpan PressLag { get { return DateTime.Now - LastPress; } }
        }

        public static Dictionary<KeyboardButtons,KeyData> KeyInfo = null;
        /// <summary>
        /// A new press counts as a double press when it begins within 140 ms of the previous
        /// press's last held poll.
        /// </summary>
        public static TimeSpan DoubleClickLag = TimeSpan.FromMilliseconds(140);

        public static Dictionary<MouseButtons, MouseData> MouseInfo = null;

        public enum XBButtons
        {
            DUp,
            DDown,
            DLeft,
            DRight,

            A,
            B,
            X,
            Y,

            Back,
            Start
        }

        public struct XBKeyInfo
        {
            public bool IsKeyPressed;
            public bool KeyFound;
            public DateTime LastPress;
        }

        internal static void ParseInputXBOX(GamePadState gs)
        {
        }

        internal static void ParseKeys(KeyboardState ks, GameScreen gs)
        {
            if (KeyInfo == null)
            {
                // Built once on the first call, with room for the fourteen entries added here, one
                // per KeyboardButtons value. Only Down is read below.
                KeyInfo = new Dictionary<KeyboardButtons, KeyData>(14);

                KeyInfo.Add(KeyboardButtons.Delete, new KeyData());
                KeyInfo.Add(KeyboardButtons.Down, new KeyData());
                KeyInfo.Add(KeyboardButtons.Eight, new KeyData());
                KeyInfo.Add(KeyboardButtons.End, new KeyData());
                KeyInfo.Add(KeyboardButtons.Five, new KeyData());
                KeyInfo.Add(KeyboardButtons.Four, new KeyData());

                KeyInfo.Add(KeyboardButtons.Left, new KeyData());
                KeyInfo.Add(KeyboardButtons.Num, new KeyData());
                KeyInfo.Add(KeyboardButtons.One, new KeyData());

                KeyInfo.Add(KeyboardButtons.Right, new KeyData());
                KeyInfo.Add(KeyboardButtons.Seven, new KeyData());
                KeyInfo.Add(KeyboardButtons.Slash, new KeyData());
                KeyInfo.Add(KeyboardButtons.Two, new KeyData());
                KeyInfo.Add(KeyboardButtons.Up, new KeyData());
            }

            if (ks.IsKeyDown(Keys.Down))
            {
                // OnPressDown fires only on the poll where Down changes from up to held, so
                // holding the key fires once.
                if (KeyInfo[KeyboardButtons.Down].IsPressed == false)
                {
                    gs.OnPressDown(new object());
                }

                KeyInfo[KeyboardButtons.Down].IsPressed = true;
                KeyInfo[KeyboardButtons.Down].LastPress = DateTime.Now;
            }
            else
            {
                KeyInfo[KeyboardButtons.Down].IsPressed = false;
            }


        }

        internal static void ParseMouse(MouseState ms, GameScreen gs)
        {
            if (MouseInfo == null)
            {
                // Built once on the first call, with one entry for each of the three mouse
                // buttons.
                MouseInfo = new Dictionary<MouseButtons, MouseData>(3);

                MouseInfo.Add(MouseButtons.Left, new MouseData());
                MouseInfo.Add(MouseButtons.Right, new MouseData());
                MouseInfo.Add(MouseButtons.Middle, new MouseData());
            }

            // MOUSE - LEFT
            if (ms.LeftButton == ButtonState.Pressed)
            {
                // Was the button not being pressed before?
                // Then we're dealing with a new click.
                if (MouseInfo[MouseButtons.Left].IsPressed == false)
                {
                    // We need to check if its a double press or not.
                    // Basically is the time between last release
                    // and current press lower than DoubleClickLag?
                    if (MouseInfo[MouseButtons.Left].PressLag <= DoubleClickLag)
                    {
                        // Example: the button was last seen held at time t and is pressed again at
                        // t+100 ms. PressLag is about 100 ms, which is no more than 140, so
                        // DoublePress is true. At t+200 ms it would be false.
                        MouseInfo[MouseButtons.Left].DoublePress = true;
                    }
                    else
                    {
                        MouseInfo[MouseButtons.Left].DoublePress = false;
                    }
                }

                // The button is held now
                MouseInfo[MouseButtons.Left].IsPressed = true;

                // We want to store this as the new last press
                MouseInfo[MouseButtons.Left].LastPress = DateTime.Now;
            }
            else
            {
                // The user was previous pressing the 
                // button ( before its release ) 
                if (MouseInfo[MouseButtons.Left].IsPressed == true)
                {
                    // Tell the main engine that we just had
                    // a double press, or a single one - depending
                    // on the identification (notes) above.

                    // DOUBLE VERSION
                    if (MouseInfo[MouseButtons.Left].DoublePress == true)
                    {
                        // A double press raises OnDoubleClick instead of OnLeftClick, never both.
                        // The flag is then cleared so it cannot affect a later release. The
                        // coordinates are those at release.
                        gs.OnDoubleClick(ms.X, ms.Y);
                        MouseInfo[MouseButtons.Left].DoublePress = false;
                    }
                    // SINGLE VERSION
                    else
                    {
                        // The click position is the cursor position on the release poll, not where
                        // the press began.
                        gs.OnLeftClick(ms.X,ms.Y);
                    }
                }

                // MouseDown is false because the button is no
                // longer in a pressed state ( it was released )
                MouseInfo[MouseButtons.Left].IsPressed = false;
            }

            // MOUSE - Right
            if (ms.RightButton == ButtonState.Pressed)
            {
                // The user originally just pressed
                if (MouseInfo[MouseButtons.Right].IsPressed == false)
                {

                    // The right button is timed against the same 140 ms window as the left.
                    if (MouseInfo[MouseButtons.Right].PressLag <= DoubleClickLag)
                    {
                        MouseInfo[MouseButtons.Right].DoublePress = true;
                    }
                    else
                    {
                        MouseInfo[MouseButtons.Right].DoublePress = false;
                    }
                }

                MouseInfo[MouseButtons.Right].IsPressed = true;
                MouseInfo[MouseButtons.Right].LastPress = DateTime.Now;
            }
            else
            {
                if (MouseInfo[MouseButtons.Right].IsPressed == true)
                {
                    // DOUBLE VERSION
                    if (MouseInfo[MouseButtons.Right].DoublePress == true)
                    {
                        // A right double press only clears the flag and raises no event, so
                        // OnRightClick fires only for single right presses.
                        MouseInfo[MouseButtons.Right].DoublePress = false;
                    }
                    // SINGLE VERSION
                    else
                    {
                        gs.OnRightClick(ms.X,ms.Y);
                    }
                }

                MouseInfo[MouseButtons.Right].IsPressed = false;
            }
        }
    }
}
