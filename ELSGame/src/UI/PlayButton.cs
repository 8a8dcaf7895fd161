using System;

using LanroRio;
using LanroRio.UserInterface;

namespace ELSGame.UI
{
    /// <summary>
    /// Button used to start the game and will take the player to the game play screen
    /// </summary>
    public class PlayButton : Button
    {
        /// <summary>
        /// Create and position the button
        /// </summary>
        /// <param name="refUI"></param>
        /// <param name="parent"></param>
        public PlayButton(LanroRio.UserInterface.UI refUI, BaseUIElement parent)
            : base(refUI, parent,
            (short)UIAssetManager.CoreAssets.PlayButton,
            (short)UIAssetManager.CoreAssets.PlayButton_O,
            (short)UIAssetManager.CoreAssets.PlayButton_O,
            0, 0)
        {
            Y = 50;

            // Drop it center on its parent
            CenterToParent(parent);

            // The "as" cast gives null when parent is not a Gump, and AddChild then throws
            // NullReferenceException. So the parent must be a Gump.
            Gump gump = parent as Gump;

            gump.AddChild(this, true);
        }

        /// <summary>
        /// This will push a new game play screen object to the forefront.
        /// </summary>
        public override void Do(object info)
        {
            base.Do(info);

            // Pushed on top, so MainMenu stays below and becomes active again when this two second
            // screen is popped.
            GameRoot.PushNewScreen(new GameScreen(TimeSpan.FromSeconds(2)));
        }
    }
}
