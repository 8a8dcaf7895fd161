/*
 * An empty type whose constructor and Dispose both do nothing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace LanroRio._2D
{
    public class Splash
    {
        public Splash()
        {
        }

        public void Dispose()
        {
        }
    }
}
