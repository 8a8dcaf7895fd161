using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace LanroRio.XNADisplay
{
    /// <summary>
    /// Holds the screen size and graphics device for code that has no direct access to the game.
    /// </summary>
    public static class SystemDisplayInfo
    {
         private static GraphicsDevice _Device = null;
         private static int _Width = 0;
         private static int _Height = 0;

         /// <summary>
         /// False until Initialize has been called with a non-null device.
         /// </summary>
         public static bool IsValid 
         {
             get 
             {
                 if (_Device == null)
                     return false;
                 else
                     return true;
             }
         }

         public static GraphicsDevice Device { get { return _Device; } }
         public static int Width{get{return _Width;}}
         public static int Height { get { return _Height; } }

         /// <summary>
         /// This method stores the GameWindow's size parameters
         /// and the GraphicsDevice for the SystemGraphics
         /// to use.
         /// </summary>
         /// <param name="device">Game GraphicsDevice</param>
         /// <param name="width">Intended Game Window Width</param>
         /// <param name="height">Intended Game Window Height</param>
         public static void Initialize(GraphicsDevice device,int width,int height)
         {
             _Height = height;
             _Width = width;
             _Device = device;
         }
    }
}
