using LanroRio;

namespace ELSGame
{
    /// <summary>
    /// This file contains the singleton global vars and helper methods that are needed
    /// to be accessed from other parts of the game.
    /// </summary>
    public static class GameRoot
    {
        // All variables that will be available to other parts
        // of the game. All public/static/global.
        public static ClientApp Game;       
        
        /// <summary>
        /// Peek throws InvalidOperationException when the stack is empty, where
        /// ClientApp.ActiveScreen returns null instead. InitializeGlobals must have run first, or
        /// Game is null.
        /// </summary>
        public static GameScreen ActiveScreen
        {
            get
            {
                return Game.GameScreens.Peek(); 
            }
        }
        /// <summary>
        /// Pushes a new screen to the screen stack
        /// </summary>
        /// <param name="screen">what will be the active game screen</param>
        public static void PushNewScreen(GameScreen screen)
        {
            Game.GameScreens.Push(screen);
        }

        /// <summary>
        /// Instead of pushing a new screen to the forefront, I shove it towards the back of the
        /// active screen list, below the current active screen
        /// </summary>
        /// <param name="screen"></param>
        public static void SneakNewScreen(GameScreen screen)
        {
            // The current top is lifted off and put back over the new screen. The new screen then
            // waits directly beneath it and becomes active once the top is popped. Pop throws on
            // an empty stack.
            GameScreen hold = Game.GameScreens.Pop();

            Game.GameScreens.Push(screen);

            Game.GameScreens.Push(hold);
        }

        /// <summary>
        /// Initializes the game client reference so globally available
        /// </summary>
        /// <param name="game"></param>
        public static void InitializeGlobals(ClientApp game)
        {
            Game = game;
        }

        public static void Exit()
        {
            Game.Exit();
        }
    }
}
