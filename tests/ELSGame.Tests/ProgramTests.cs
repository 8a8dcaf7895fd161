/*
 * Runs the real ClientApp through each thing a user sees: start-up, the splash handing over to the
 * main menu, the menu layout and greeting, click reporting, Play, Exit, arrow-key navigation, and
 * right and double clicks. Each test rebuilds the screen stack with Fresh and then either runs
 * frames with UpdateGame and Tick or feeds built MouseState and KeyboardState values to
 * Input.ParseMouse and Input.ParseKeys. Those calls act on edges, so a press and its release are
 * separate calls. Pixels read with Render are checked against the splash colours or compared
 * between two renders.
 */
using System;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using LanroRio;
using LanroRio.UserInterface;
using LanroRio.XNADisplay;
using ELSGame.UI;
using Xunit;

namespace ELSGame.Tests
{
    /// <summary>
    /// One test for each thing the program does, through the real game.
    /// </summary>
    public class ProgramTests : GameTest
    {
        /// <summary>
        /// Kept to reach FirstScreen, which the fixture takes after the game's one frame.
        /// </summary>
        private readonly GameFixture _Fixture;

        public ProgramTests(GameFixture fixture) : base(fixture)
        {
            _Fixture = fixture;
        }

        /// <summary>
        /// Pixel colours of the two splash images, used to check what is drawn outside the panel.
        /// </summary>
        private static readonly Color Splash1 = new Color(0x20, 0x30, 0x60);
        private static readonly Color Splash2 = new Color(0x2a, 0x5a, 0x3a);

        /// <summary>
        /// Only the left and right buttons vary; the wheel is 0 and every other button is released.
        /// </summary>
        private static MouseState Mouse(int x, int y, bool left, bool right)
        {
            return new MouseState(x, y, 0, left ? ButtonState.Pressed : ButtonState.Released, ButtonState.Released,
                right ? ButtonState.Pressed : ButtonState.Released, ButtonState.Released, ButtonState.Released);
        }

        /// <summary>
        /// A menu alone on the stack, after one frame, so that its panel is active.
        /// </summary>
        private MainMenu ActiveMenu()
        {
            MainMenu menu = Fresh(new MainMenu());
            // One frame lets the UI make the menu panel the active element, and without it clicks
            // on the menu are ignored, as the Play test shows.
            Game.UpdateGame();
            return menu;
        }

        [Fact]
        public void Start_TakesTheWindowedModeLoadsTheContentAndPushesTheStartScreen()
        {
            Assert.Equal(new Point(1024, 768), new Point(SystemDisplayInfo.Width, SystemDisplayInfo.Height));
            Assert.Equal(1024, Game.GraphicsDevice.PresentationParameters.BackBufferWidth);
            Assert.False(Game.GraphicsDevice.PresentationParameters.IsFullScreen);
            // Seven UI assets and three fonts must be loaded, with gump2 463 px tall.
            Assert.Equal(7, UIAssetManager.UIAssets.Count);
            Assert.Equal(463, UIAssetManager.UIAssets[(short)UIAssetManager.CoreAssets.Gump2].Height);
            Assert.Equal(3, FontSystem.Fonts.Count);
            Assert.IsType<StartScreen>(_Fixture.FirstScreen);
        }

        [Fact]
        public void StartScreen_FillsTheDisplayThenLeavesTheMenuActive()
        {
            StartScreen start = Fresh(new StartScreen());
            Color[] pixels = Render();
            Assert.Equal(Splash1, At(pixels, 0, 0));
            Assert.Equal(Splash1, At(pixels, 1023, 767));

            // Stands for the end of its 4 s and the dark second after it.
            start.Disposed = true;
            // This update removes the disposed start screen and pushes MainMenu in its place,
            // leaving one screen and clearing the start screen's UI.
            Game.UpdateGame();

            Assert.IsType<MainMenu>(Game.ActiveScreen);
            Assert.Single(Game.GameScreens);
            Assert.Null(start.UI);
        }

        [Fact]
        public void MainMenu_CentresThePanelWithPlayAboveExitAndGreets()
        {
            MainMenu menu = ActiveMenu();
            BaseUIElement panel = menu.UI["Menu"];
            Label label = (Label)menu.UI["Label1"];

            // The panel is centred across the width: (1024 - 312) / 2 = 356.
            Assert.Equal(new Rectangle(356, 250, 312, 463), panel.AdjustedArea);
            Assert.IsType<PlayButton>(menu.UI[panel.Children[0]]);
            Assert.Equal(new Rectangle(384, 300, 256, 128), menu.UI[panel.Children[0]].AdjustedArea);
            Assert.IsType<ExitButton>(menu.UI[panel.Children[1]]);
            // Exit sits 433 - (300 + 128) = 5 px below the bottom edge of Play, and both buttons
            // are inset 28 px from the panel's left edge.
            Assert.Equal(new Rectangle(384, 433, 256, 128), menu.UI[panel.Children[1]].AdjustedArea);
            Assert.Equal("Howdy!", label.Text);
            Assert.Equal(new Point(5, 5), new Point(label.X, label.Y));
            Assert.Same(FontSystem.FontHash[(short)SystemFonts.General], label.Face);
            Assert.Same(panel, menu.UI.UIElements.Top);
            Color[] pixels = Render();
            // The point (1000, 100) is outside the panel, so the background splash2 shows through
            // unchanged.
            Assert.Equal(Splash2, At(pixels, 1000, 100));
            // The panel, slightly translucent (alpha 220 of straight alpha), over splash2 and its
            // shadow: no channel brighter than gump2's own.
            Assert.InRange(At(pixels, 360, 700).R, 0x60, 0x80);
        }

        [Fact]
        public void Click_OnRelease_ShowsItsPositionInTheLabel()
        {
            MainMenu menu = ActiveMenu();
            Label label = (Label)menu.UI["Label1"];

            Input.ParseMouse(Mouse(100, 120, true, false), menu);
            Assert.Equal("Howdy!", label.Text);
            // Only the release updates the label, writing "x:y" from the release position.
            Input.ParseMouse(Mouse(100, 120, false, false), menu);
            Assert.Equal("100:120", label.Text);
        }

        [Fact]
        public void Play_PushesAShortBlankScreenOnlyWhileTheMenuIsActive()
        {
            MainMenu menu = Fresh(new MainMenu());

            // Before its first frame no panel of the menu is active.
            menu.OnLeftClick(512, 364);
            // The click is ignored and nothing is pushed.
            Assert.Same(menu, Game.ActiveScreen);

            Game.UpdateGame();
            // (512, 364) is the centre of Play: 384 + 128 across and 300 + 64 down.
            menu.OnLeftClick(512, 364);
            GameScreen blank = GameRoot.ActiveScreen;
            Assert.Equal(typeof(GameScreen), blank.GetType());
            Assert.Equal(TimeSpan.FromSeconds(2), blank.Duration);
            Assert.Equal(-1, blank.Background);

            blank.Disposed = true;
            // Once the blank screen is disposed, the next frame pops it and the menu is active
            // again.
            Game.UpdateGame();
            Assert.Same(menu, Game.ActiveScreen);
        }

        [Fact]
        public void DownArrow_MovesTheHighlightOncePerPress()
        {
            MainMenu menu = ActiveMenu();
            BaseUIElement panel = menu.UI["Menu"];
            KeyboardState down = new KeyboardState(Keys.Down);
            Color[] onPlay = Render();

            Input.ParseKeys(down, menu);
            // The key is held across two calls but counts once, so the tab stop moves only from 0
            // to 1.
            Input.ParseKeys(down, menu);
            Assert.Equal(1, panel.CurrentTabStop);
            Color[] onExit = Render();
            Assert.True(At(onPlay, 512, 364).B > At(onExit, 512, 364).B);
            // (512, 497) is the centre of Exit; highlighting moves from Play to Exit, so Play's
            // pixel loses blue and Exit's gains green.
            Assert.True(At(onExit, 512, 497).G > At(onPlay, 512, 497).G);

            // Releasing every key re-arms the arrow; the next press wraps from the second and last
            // tab stop back to 0.
            Input.ParseKeys(new KeyboardState(), menu);
            Input.ParseKeys(down, menu);
            Assert.Equal(0, panel.CurrentTabStop);
        }

        [Fact]
        public void Exit_EndsTheGameAndDisposesEveryScreen()
        {
            GameScreen below = Fresh(new GameScreen());
            MainMenu menu = new MainMenu();
            // The menu goes on top of a plain screen so the test can show that Exit disposes both
            // screens.
            GameRoot.PushNewScreen(menu);
            Game.UpdateGame();

            menu.OnLeftClick(512, 497);
            // Tick runs the frame that acts on Exit: the stack ends up empty and both screens' UI
            // is cleared.
            Game.Tick();

            Assert.Empty(Game.GameScreens);
            Assert.Null(menu.UI);
            Assert.Null(below.UI);
        }

        /// <summary>
        /// Records which handler was called last; the right-click override calls the base handler
        /// so that the gump under the cursor also receives it.
        /// </summary>
        private class Probe : GameScreen
        {
            public string Last;
            public override void OnLeftClick(int x, int y) { Last = "left " + x + ":" + y; }
            public override void OnDoubleClick(int x, int y) { Last = "double " + x + ":" + y; }
            public override void OnRightClick(int x, int y) { Last = "right " + x + ":" + y; base.OnRightClick(x, y); }
        }

        /// <summary>
        /// Counts right clicks; the second constructor places a child at 200,4 relative to its
        /// parent.
        /// </summary>
        private class Panel : Gump
        {
            public int RightClicks;
            public Panel(LanroRio.UserInterface.UI ui) : base(ui, (short)UIAssetManager.CoreAssets.Gump2, 10, 10) { }
            public Panel(LanroRio.UserInterface.UI ui, BaseUIElement parent) : base(ui, parent, 200, 4) { }
            public override void OnRightClick() { RightClicks++; }
        }

        [Fact]
        public void RightAndDoubleClicks_ReachTheirOwnHandlers()
        {
            Probe probe = Fresh(new Probe());
            Panel panel = new Panel(probe.UI);
            Panel child = new Panel(probe.UI, panel);
            panel.AddChild(child);
            probe.UI.AddGump(panel);

            Input.ParseMouse(Mouse(20, 30, false, true), probe);
            Input.ParseMouse(Mouse(20, 30, false, false), probe);
            // (20, 30) falls inside the panel drawn at 10,10, so both the screen and the panel
            // receive the right click.
            Assert.Equal("right 20:30", probe.Last);
            Assert.Equal(1, panel.RightClicks);

            // The child, drawn at 210,14 past the panel's right edge, is hit where it is drawn and
            // not at its parent-relative place.
            probe.OnRightClick(205, 8);
            Assert.Equal(0, child.RightClicks);
            // The child is drawn from x = 210, and gump2 is 312 px wide, so x = 460 is inside it.
            probe.OnRightClick(460, 20);
            Assert.Equal(1, child.RightClicks);

            Input.ParseMouse(Mouse(5, 6, true, false), probe);
            Input.ParseMouse(Mouse(5, 6, false, false), probe);
            Assert.Equal("left 5:6", probe.Last);
            // A second press and release within DoubleClickLag turns into a double click at the
            // same point.
            Input.ParseMouse(Mouse(5, 6, true, false), probe);
            Input.ParseMouse(Mouse(5, 6, false, false), probe);
            Assert.Equal("double 5:6", probe.Last);

            // Past DoubleClickLag a press is a single click again.
            Thread.Sleep(Input.DoubleClickLag + TimeSpan.FromMilliseconds(60));
            Input.ParseMouse(Mouse(7, 8, true, false), probe);
            Input.ParseMouse(Mouse(7, 8, false, false), probe);
            Assert.Equal("left 7:8", probe.Last);
        }
    }
}
