using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

using LanroRio;
using LanroRio.UserInterface;

namespace ELSGame.UI
{
    /// <summary>
    /// This screen displays the main menu. This uses the main screen stuff
    /// and the primary UI from our engine. This is a standard screen that
    /// is drawn from the main game context.
    /// </summary>
    public class MainMenu : GameScreen
    {
        /// <summary>
        /// Use the base constructor to load the assets we need, then open the menu gump
        /// with the play and exit buttons on it and a label in the corner.
        /// </summary>
        public MainMenu()
            : base((short)UIAssetManager.CoreAssets.Splash2)
        {
            Gump MenuGump = new Gump(this.UI, (short)UIAssetManager.CoreAssets.Gump2, 0, 250);

            MenuGump.Center();

            // Each button adds itself to MenuGump in its constructor, so no separate AddChild is
            // needed here.
            Button PlayButton = new PlayButton(this.UI, MenuGump);
            Button ExitButton = new ExitButton(this.UI, MenuGump);

            // Put the exit button below the play button
            ExitButton.NextY(PlayButton);

            // FontSystem.Fonts is filled by Fonts.Load in LoadGameContent, which must have run
            // before any MainMenu is built.
            Label TestLabel1 = new Label(this.UI, 5, 5, "", FontSystem.Fonts[(short)UIAssetManager.Fonts.General]);

            // "Menu" and "Label1" are the keys looked up below and in OnLeftClick. Renaming one
            // means renaming every lookup.
            UI.AddGump(MenuGump, "Menu");

            UI.AddGump(TestLabel1, "Label1");

            ((Label)UI["Label1"]).Text = "Howdy!";

            // Called after both gumps are added, so the menu sits above the label.
            UI["Menu"].BringToFront();
        }

        /// <summary>
        /// Shows the click position, e.g. "640:360". The base call still runs, so clicks keep their
        /// normal engine handling.
        /// </summary>
        public override void OnLeftClick(int x, int y)
        {
            ((Label)UI["Label1"]).Text = x + ":" + y;

            base.OnLeftClick(x, y);
        }

    }
}
