/*
 * Checks the rules of the LanroRio library that the game relies on, using the single game shared
 * by the "Game" collection. The tests cover the ComboList container, how UI registers gumps, hands
 * out focus and lays elements out, the GameScreen fade and its disposal, clamping of Colors alpha,
 * the key order that asset loading needs, and button highlighting. Tests that draw use Fresh to
 * leave one screen on the stack and Render to read back its pixels. The asset test replaces the
 * static asset table and then restores it, because every later test shares the same loaded
 * content.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Microsoft.Xna.Framework;
using LanroRio.UserInterface;
using LanroRio.Utility;
using Xunit;

namespace LanroRio.Tests
{
    /// <summary>
    /// The rules of the library that the program rests on.
    /// </summary>
    public class LibraryTests : ELSGame.Tests.GameTest
    {
        public LibraryTests(ELSGame.Tests.GameFixture fixture) : base(fixture) { }

        /// <summary>
        /// Asset keys as shorts, which is the form the Gump and Button constructors take.
        /// </summary>
        private const short Gump2 = (short)UIAssetManager.CoreAssets.Gump2;
        private const short Play = (short)UIAssetManager.CoreAssets.PlayButton;

        [Fact]
        public void ComboList_KeepsSerialsNamesAndFrontToBackOrderTogether()
        {
            ComboList<string> list = new ComboList<string>();
            Assert.Null(list.Top);

            list.Add("a", 1);
            list.Add("b", 2, "bee");
            list.Add("c", 3);
            // A name already in use is refused with 0 instead of a serial, so the list still holds
            // three items, with serials 1, 2 and 3 in the order they were added.
            Assert.Equal(0u, list.Add("x", 9, "bee"));
            // Stack runs from front to back, so the newest item comes first, and StackReverse is
            // the same list in the opposite order.
            Assert.Equal(new uint[] { 3, 2, 1 }, list.Stack);
            Assert.Equal(new uint[] { 1, 2, 3 }, list.StackReverse);

            // Brings serial 1 to the front while the others keep their order, so {3,2,1} becomes
            // {1,3,2}.
            list.BringToFront(1);
            Assert.Equal(new uint[] { 1, 3, 2 }, list.Stack);
            Assert.Equal("a", list.Top);
            Assert.Equal("b", list["bee"]);

            // Removing by serial and removing by name both clear the item from Stack, from the
            // serial lookup and from the name lookup.
            list.Remove(3);
            Assert.Equal(new uint[] { 1, 2 }, list.Stack);
            list.Remove("bee");
            Assert.Equal(new uint[] { 1 }, list.Stack);
            Assert.Null(list[2]);
            Assert.Null(list["bee"]);
            Assert.Equal(1, list.Count);
        }

        [Fact]
        public void UI_AddGumpRegistersChildrenRejectsAReusedNameAndDisposesWithChildren()
        {
            UI ui = new UI();
            Gump gump = new Gump(ui, Gump2, 10, 20);
            Button child = new Button(ui, gump, Play, Play, Play, 3, 4);
            gump.AddChild(child, true);
            ui.AddGump(gump, "G");

            // AddGump also registers children that were added before it, so ui[child.ID] finds the
            // button.
            Assert.Same(gump, ui["G"]);
            Assert.Same(child, ui[child.ID]);
            // Assert.Throws needs the exact type, so a reused name must raise the base Exception.
            Assert.Throws<Exception>(() => ui.AddGump(new Gump(ui, Gump2, 0, 0), "G"));

            // The IDs are kept in locals so they can still be looked up after the elements are
            // disposed.
            uint gumpID = gump.ID, childID = child.ID;
            // Disposing the gump also removes its child and its entry in MasterGumps.
            ui.DisposeElement(gump.ID);
            Assert.Null(ui[gumpID]);
            Assert.Null(ui[childID]);
            Assert.False(ui.MasterGumps.Contains(gumpID));
        }

        [Fact]
        public void UI_FocusFollowsTheTopElementAndStartsAtItsFirstTabStop()
        {
            UI ui = new UI();
            Gump a = new Gump(ui, Gump2, 0, 0);
            Gump b = new Gump(ui, Gump2, 0, 0);
            Button first = new Button(ui, b, Play, Play, Play, 0, 0);
            b.AddChild(first, true);
            b.AddChild(new Button(ui, b, Play, Play, Play, 0, 0), true);
            ui.AddGump(b);
            // a is added last, so it is on top and becomes the active element at the next Update.
            ui.AddGump(a);

            ui.Update();
            Assert.Equal(a.ID.HashCode, ui.ActiveElement.HashCode);
            Assert.Same(a, ui.TopMaster);

            // Moves b off its first tab stop so the reset on focus can be seen.
            b.CurrentTabStop = 1;
            // Bringing a child to the front raises its gump b as well, and when b gains focus its
            // tab stop goes back to 0.
            first.BringToFront();
            ui.Update();
            Assert.Equal(b.ID.HashCode, ui.ActiveElement.HashCode);
            Assert.Equal(0, b.CurrentTabStop);
        }

        [Fact]
        public void Elements_LineUpBesideAndWithinEachOther()
        {
            UI ui = new UI();
            Gump outer = new Gump(ui, Gump2, 7, 9);
            Gump inner = new Gump(ui, outer, 20, 30);
            Button a = new Button(ui, inner, Play, Play, Play, 10, 0);
            Button b = new Button(ui, inner, Play, Play, Play, 0, 0);
            outer.AddChild(inner);
            inner.AddChild(a);
            inner.AddChild(b);
            ui.AddGump(inner);
            ui.AddGump(outer);

            b.NextX(a);
            // NextX puts b to the right of a: a's X of 10, plus the 256 px button width, plus
            // DefaultPadding.
            Assert.Equal(10 + 256 + UI.DefaultPadding, b.X);
            b.CenterToRelative(outer);
            // Centres b within outer: 7 + 156 (half of gump2's 312 width) - 128 (half of the
            // button's width) = 35.
            Assert.Equal(7 + 156 - 128, b.X);
            // AdjustedArea adds up the offsets of every parent: x = 7 + 20 + 10 = 37, y = 9 + 30 +
            // 0 = 39.
            Assert.Equal(new Point(7 + 20 + 10, 9 + 30), a.AdjustedArea.Location);
        }

        [Fact]
        public void GameScreen_FadesTowardBlackThenFlagsItselfDisposedASecondAfterItsDuration()
        {
            // With a 1 s duration the fade starts at once, with 1 s of its 2 left: half bright.
            GameScreen fading = Fresh(new GameScreen((short)UIAssetManager.CoreAssets.Splash1, TimeSpan.FromSeconds(1)));
            fading.Update();
            // Half of splash1's blue of 0x60 is 0x30, and the range leaves room for rounding and
            // for the time the frame takes.
            Assert.InRange(At(Render(), 0, 0).B, 0x60 / 2 - 4, 0x60 / 2 + 1);

            GameScreen brief = new GameScreen(TimeSpan.FromTicks(1));
            brief.Update();
            // A screen with a one-tick duration is still live straight after its first update,
            // because the dark second after the duration has not passed yet.
            Assert.False(brief.Disposed);
            // Waits just past that second so that the next Update flags the screen as disposed.
            Thread.Sleep(TimeSpan.FromSeconds(1.05));
            brief.Update();
            Assert.True(brief.Disposed);
        }

        [Fact]
        public void Colors_From_ClampsAlpha()
        {
            Assert.Equal(new Color(255, 0, 0, 100), Colors.From(Color.Red, 100));
            // Alpha is clamped to the 0-255 range, so 300 gives 255 and -5 gives 0.
            Assert.Equal(255, Colors.From(Color.Red, 300).A);
            Assert.Equal(0, Colors.From(Color.Red, -5).A);
        }

        [Fact]
        public void UIAssetManager_LoadContent_NeedsKeysWithoutAGap()
        {
            try
            {
                UIAssetManager.Initialize();
                // Keys 0 and 2 are added with 1 left out, and LoadContent must then fail on the
                // gap with KeyNotFoundException.
                UIAssetManager.UIAssetHash.Add(0, new UIAssetManager.AssetData("splash1", new Point(1280, 720)));
                UIAssetManager.UIAssetHash.Add(2, new UIAssetManager.AssetData("bplay", new Point(256, 128)));
                Assert.Throws<KeyNotFoundException>(() => UIAssetManager.LoadContent(Game.Content));
            }
            finally
            {
                // Puts back the real asset table and content, because the shared game goes on
                // drawing with them in later tests.
                UIAssets.LoadHash();
                UIAssetManager.LoadContent(Game.Content);
            }
        }

        [Fact]
        public void BuiltInButton_ShowsItsOverGraphicWhileItIsTheActiveElement()
        {
            GameScreen screen = Fresh(new GameScreen());
            screen.UI.AddGump(new BuiltInUIElements.TestButton(screen.UI, 0, 0));
            // The button added second sits on top, so after Update it is the active element.
            screen.UI.AddGump(new BuiltInUIElements.TestButton(screen.UI, 0, 200));
            screen.UI.Update();

            Color[] pixels = Render();
            // The active button at y 200 must come out bluer than the one at y 0, which shows its
            // over graphic.
            Assert.True(At(pixels, 10, 210).B > At(pixels, 10, 10).B);
        }
    }
}
