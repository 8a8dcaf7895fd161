using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using LanroRio;
using LanroRio.UserInterface;

namespace ELSGame.UI
{
    /// <summary>
    /// This screen will take 4 seconds to display and just shows who
    /// is making the game.
    /// </summary>
    public class StartScreen : GameScreen
    {
        /// <summary>
        /// Start the screen and use the base constructor to determine the
        /// assets to load. We are showing splash screen for 4 seconds..
        /// </summary>
        public StartScreen()
            : base((short)UIAssetManager.CoreAssets.Splash1, TimeSpan.FromSeconds(4))
        {
        }

        /// <summary>
        /// When the screen closes, open off the main game menu, through sneak since
        /// we are only using one screen at a time now for all logic here in the UI..
        /// </summary>
        public override void OnClose()
        {
            // Sneaking rather than pushing keeps this screen on top. The pop in UpdateGame then
            // removes it and leaves MainMenu active.
            base.OnClose();

            // Run when screen closes
            GameRoot.SneakNewScreen(new MainMenu());
        }
    }
}
