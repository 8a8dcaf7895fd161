using LanroRio;
using LanroRio.UserInterface;

namespace ELSGame.UI
{
    /// <summary>
    /// Button used to exit the game. Procs the game end method.
    /// </summary>
    public class ExitButton : Button
    {
        /// <summary>
        /// Create and position the button
        /// </summary>
        public ExitButton(LanroRio.UserInterface.UI refUI, BaseUIElement parent)
            : base(refUI, parent,
            (short)UIAssetManager.CoreAssets.ExitButton,
            (short)UIAssetManager.CoreAssets.ExitButton_O,
            (short)UIAssetManager.CoreAssets.ExitButton_O,
            0, 0)
        {
            // Drop it center on its parent
            CenterToParent(parent);

            // The parent must be a Gump. Otherwise the cast gives null and AddChild throws
            // NullReferenceException.
            Gump gump = parent as Gump;

            gump.AddChild(this, true);
        }

        /// <summary>
        /// Tell the Game Root to run an exit
        /// </summary>
        public override void Do(object info)
        {
            base.Do(info);

            // Game.Exit ends the run loop rather than returning here at once. The screens left on
            // the stack are disposed in UnloadContent.
            GameRoot.Exit();
        }
    }
}
