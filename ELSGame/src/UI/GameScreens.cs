/*
 * Defines screen types nested in an outer class that holds no state of its own. IntroSplash1 hands
 * the base screen a splash asset id and a five-second span. MainMenu builds its interface in its
 * constructor through the base's UI. The Dispose, Draw and Update overrides in both screens only
 * call the base versions.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using LanroRio;
using LanroRio.UserInterface;

namespace ELSGame.UI
{
    public class GameScreens
    {
        public GameScreens()
        { }
        
        
        public class IntroSplash1 : GameScreen
        {
            /// <summary>
            /// The asset enum value is cast to short because that is the id type the base
            /// constructor takes here.
            /// </summary>
            public IntroSplash1()
                : base((short)UIAssetManager.CoreAssets.Splash1, TimeSpan.FromSeconds(5))
            { }

            public override void Dispose()
            {
                base.Dispose();
            }

            public override void Draw(SpriteBatch batch)
            {
                base.Draw(batch);
            }

            public override void Update()
            {
                base.Update();
            }
        }

        public class MainMenu : GameScreen
        {
            public MainMenu()
                : base((short)UIAssetManager.CoreAssets.Splash2)
            {
                // A null parent and position 0,0 make this gump the root that the label below
                // hangs from.
                Gump g = new Gump(UI, null, 0, 0);
                UI.AddGump(g);

                // The label names g as its parent and takes its font from FontSystem by the
                // General id.
                UI.AddGump(new Label(UI, g, 100, 100, "This...", FontSystem.Fonts[(short)UIAssetManager.Fonts.General]));
            }

            public override void Dispose()
            {
                base.Dispose();
            }

            public override void Draw(SpriteBatch batch)
            {
                base.Draw(batch);
            }

            public override void Update()
            {
                base.Update();
            }
        }


    }
}
