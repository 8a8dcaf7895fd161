using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using LanroRio;
using LanroRio.UserInterface;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ELSGame.Tests
{
    /// <summary>
    /// The one real game of the test process (MonoGame holds one a process): Initialize,
    /// LoadContent and one frame under Xvfb, with the built content.
    /// </summary>
    public class GameFixture : IDisposable
    {
        public readonly ClientApp Game = new ClientApp();
        public readonly GameScreen FirstScreen;

        public GameFixture()
        {
            Game.RunOneFrame();
            FirstScreen = Game.ActiveScreen;
        }

        public void Dispose()
        {
            Game.Dispose();
        }
    }

    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameFixture> { }

    [Collection("Game")]
    public abstract class GameTest
    {
        protected readonly ClientApp Game;

        protected GameTest(GameFixture fixture)
        {
            Game = fixture.Game;
        }

        /// <summary>
        /// Leaves the given screen alone on the stack, with the input edge state cleared.
        /// </summary>
        protected T Fresh<T>(T screen) where T : GameScreen
        {
            Game.GameScreens.Clear();
            Game.GameScreens.Push(screen);
            Input.MouseInfo = null;
            Input.KeyInfo = null;
            return screen;
        }

        /// <summary>
        /// Draws the game through ClientApp.DrawGame into a texture and returns its pixels.
        /// </summary>
        protected Color[] Render()
        {
            GraphicsDevice device = Game.GraphicsDevice;
            using (RenderTarget2D target = new RenderTarget2D(device, 1024, 768))
            {
                device.SetRenderTarget(target);
                device.Clear(Color.Black);
                Game.DrawGame();
                device.SetRenderTarget(null);
                Color[] pixels = new Color[1024 * 768];
                target.GetData(pixels);
                return pixels;
            }
        }

        protected static Color At(Color[] pixels, int x, int y)
        {
            return pixels[y * 1024 + x];
        }
    }
}
