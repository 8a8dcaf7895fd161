using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using ELSGame.UI;

using LanroRio;
using LanroRio.XNADisplay;
using LanroRio.UserInterface;

namespace ELSGame
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class ClientApp : Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;

        // This will be the stack of screens for game logic activity
        public Stack<GameScreen> GameScreens = new Stack<GameScreen>();
        /// <summary>
        /// Returns null on an empty stack, unlike GameRoot.ActiveScreen, which throws.
        /// </summary>
        public GameScreen ActiveScreen
        {
            get
            {
                if (GameScreens.Count > 0)
                    return GameScreens.Peek();
                else
                    return null;
            }
        }

        /// <summary>
        /// Read only in the constructor. Changing it later does not change IsMouseVisible.
        /// </summary>
        bool _ShowCursor = true;

        public ClientApp()
        {
            graphics = new GraphicsDeviceManager(this);
            IsMouseVisible = _ShowCursor;
            Content.RootDirectory = "Content";
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            // Pick a display mode and set up the game globals
            InitializeGame();
           
            // In XNA, base.Initialize calls LoadContent. So StartScreen is pushed only after
            // InitializeGame has replaced GameScreens and set GameRoot. With the order reversed,
            // the pushed screen would be discarded with the old stack.
            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);

            // Runs after the SpriteBatch exists. It pushes the first screen, so UpdateGame and
            // DrawGame have a screen to Peek on the first frame.
            LoadGameContent();
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
            // Every screen still on the stack is disposed here, top first.
            CloseGameContent();
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            //Do Logic Here

            UpdateGame();

            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.CornflowerBlue);

            //Begin DrawCycle

            DrawGame();

            base.Draw(gameTime);
        }

        /// <summary>
        /// Initialize the game's hardware requirements and default settings. The largest
        /// supported resolution out of the list is used, and if none of them can be set
        /// a 640x480 full screen mode is forced.
        /// </summary>
        /// <returns></returns>
        public bool InitializeGame()
        {
            // Render System
            // Try and initialize a graphics mode and if that fails try
            // other modes until we find one

            // Ideal
            if (InitGraphicsMode(1920, 1080, true))
            {
                // The size given to SystemDisplayInfo must match the mode just applied, so each
                // branch repeats its own dimensions. The first two modes are full screen and must
                // be listed exactly by the adapter. The next two are windowed and only need to fit
                // within the current desktop mode.
                SystemDisplayInfo.Initialize(this.GraphicsDevice, 1920, 1080);
            }

            // Second best payer
            else if (InitGraphicsMode(1280, 720, true))
            {
                SystemDisplayInfo.Initialize(this.GraphicsDevice, 1280, 720);
            }

            // Third best
            else if (InitGraphicsMode(1024, 768, false))
            {
                SystemDisplayInfo.Initialize(this.GraphicsDevice, 1024, 768);
            }

            // Fourth best 
            else if (InitGraphicsMode(800, 600, false))
            {
                SystemDisplayInfo.Initialize(this.GraphicsDevice, 800, 600);
            }

            // If that didnt' work then force a mode
            else
            {
                // The result is not checked, so SystemDisplayInfo is told 640x480 whether or not
                // this mode was applied.
                InitGraphicsMode(640, 480, true);
                SystemDisplayInfo.Initialize(this.GraphicsDevice, 640, 480);
            }

            // Set up Game Globals
            GameScreens = new Stack<GameScreen>();

            // Initialize UI Assets
            UIAssetManager.Initialize();

            // Initialize Game Root
            GameRoot.InitializeGlobals(this);

            // return value
            return true;
        }

        /// <summary>
        /// Initilize the game's UI used for this demo.
        /// </summary>
        /// <returns></returns>
        public bool LoadGameContent()
        {
            // Load all UI Asset information
            UIAssets.LoadHash();

            // Load up our UI assets
            UIAssetManager.LoadContent(Content);

            // Load up the game fonts
            Fonts.Load(Content);

            // Start up the splash screen after the lock and load all completes...this is how
            // i control screen push/pop...i only push into the list once
            GameScreens.Push(new StartScreen());

            return true;
        }

        /// <summary>
        /// Close the game's assets when the game ends
        /// </summary>
        /// <returns></returns>
        public bool CloseGameContent()
        {
            // Clear the screens from the forefront screen to the back
            while (GameScreens.Count > 0)
            {
                // Dispose the screen to free up the resources
                GameScreens.Peek().Dispose();

                // Remove the screen from the screen list
                GameScreens.Pop();
            }

            return true;
        }

        /// <summary>
        /// Only the top screen is updated each frame. Peek throws if the stack is empty, so at
        /// least one screen must be present on entry.
        /// </summary>
        public void UpdateGame()
        {
            // Call the forefront screen and update it. When it has determined that it needs
            // to switch to a new screen, it will mark itself disposed and then
            // here we pop it off and return control to the next task
            GameScreens.Peek().Update();

            // A screen signals it is finished by setting Disposed during its own Update. It is
            // disposed and popped in the same frame, and the screen beneath, if any, is the one
            // updated and drawn next.
            if( GameScreens.Peek().Disposed == true )
            {
                GameScreens.Peek().Dispose();
                GameScreens.Pop();
            }

            // There need to be at least 1 screen in the screen stack at all times, else exit out
            // of the game
            if( GameScreens.Count < 1 )
                Exit();
        }

        /// <summary>
        /// Central draw call for the entire game, we are in between sprite batch
        /// operations and all logic for the game draws to the same sprite batch
        /// object.
        /// </summary>
        /// <returns></returns>
        public bool DrawGame()
        {
            // Start the sprite batch
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);

            // Only the top screen is drawn, so screens waiting below are not visible. Peek throws
            // on an empty stack.
            GameScreens.Peek().Draw(spriteBatch);
            
            // End the sprite batch
            spriteBatch.End();

            return true;
        }
        #region Private Method
         /// <summary>
        /// Try and initialize the graphics mode
        /// </summary>
        /// <param name="iWidth">The requested width</param>
        /// <param name="iHeight">The requested height</param>
        /// <param name="bFullScreen">A bool indicating whether or not to
        /// be fulls creen and fixed aspect</param>
        /// <returns></returns>
        private bool InitGraphicsMode(int iWidth, int iHeight, bool bFullScreen)
        {
            // If were running windowed then we can allow any possible resolution
            if (bFullScreen == false)
            {
                // If we request a higher resolution than we can support then
                // we'll have to fail...so we are not compatible
                if ((iWidth > GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width) ||
                    (iHeight > GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height))
                    return false;
                else
                {
                    // Ok, we support the request so lets go through the motions of
                    // actually doing it
                    this.graphics.PreferredBackBufferWidth = iWidth;
                    this.graphics.PreferredBackBufferHeight = iHeight;
                    this.graphics.IsFullScreen = bFullScreen;
                    // The preferred sizes and IsFullScreen take effect only when ApplyChanges
                    // runs.
                    this.graphics.ApplyChanges();

                    return true;
                }
            }
            // We are running in fullscreen mode and do not have the flexibility to use
            // the screen size we need, we must find a match in the supported modes
            else
            {
                // Loop through the supported display modes and determine if
                // theres a match, if there is, create a device at that resolution
                foreach (DisplayMode dm in GraphicsAdapter.DefaultAdapter.SupportedDisplayModes)
                {
                    // Only width and height are compared. The first supported mode of that size is
                    // taken, whatever its format or refresh rate.
                    if (dm.Width == iWidth && dm.Height == iHeight )
                    {
                        // Create the requested mode if its supported
                        this.graphics.PreferredBackBufferWidth = iWidth;
                        this.graphics.PreferredBackBufferHeight = iHeight;
                        this.graphics.IsFullScreen = bFullScreen;
                        this.graphics.ApplyChanges();

                        return true;
                    }
                }
                // The requested resolution couldn't be set because its not in the supported mode list
                return false;
            }
        }
        #endregion
    }
}
