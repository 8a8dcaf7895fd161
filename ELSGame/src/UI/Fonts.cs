using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

using LanroRio.UserInterface;

namespace ELSGame.UI
{
    /// <summary>
    /// Use these enumerators to refer to the fonts loaded in the
    /// UI. 
    /// </summary>
    public enum SystemFonts
    {
        /// <summary>
        /// The values 0, 1 and 2 are cast to short and used as FontHash keys, so reordering the
        /// members changes which sprite font each key finds.
        /// </summary>
        General,
        Note,
        Headline
    }

    /// <summary>
    /// This class helps load the sprite font and Font objects that
    /// are used in the interface. I suppose you could have lots
    /// of sprite fonts at different resolutions so you 
    /// could use different sizes. If so, would be addressed through
    /// the hash table keys. Here we load the FontHash to associate
    /// a key to the sprite font and then the FontSystem.
    /// Font array maps the assigned key attribute of the
    /// font to a FontHash key to load the sprite font to
    /// the font.
    /// </summary>
    public static class Fonts
    {
        /// <summary>
        /// Both dictionaries are replaced, so a second call drops earlier entries instead of
        /// failing on duplicate keys.
        /// </summary>
        public static void Load(ContentManager content)
        {
            FontSystem.FontHash = new Dictionary<short, SpriteFont>();

            // Initialize the font storage
            FontSystem.Fonts = new Dictionary<short, Font>();

            // Load the sprite fonts we need
            FontSystem.FontHash.Add((short)SystemFonts.Headline, content.Load<SpriteFont>("Large1"));

            // Only Headline and General get a sprite font. No Font here refers to Note.
            FontSystem.FontHash.Add((short)SystemFonts.General, content.Load<SpriteFont>("Normal1"));          

            // Load the fonts with keys and the keys
            // are defined in the UIAssetManager...
            FontSystem.Fonts.Add((short)UIAssetManager.Fonts.General, 
                new Font((short)SystemFonts.General, Microsoft.Xna.Framework.Color.White));

            // FontSystem.Fonts is keyed by UIAssetManager.Fonts. Each Font names its FontHash key,
            // so General and General_Red share one sprite font and differ only in color.
            FontSystem.Fonts.Add((short)UIAssetManager.Fonts.General_Red,
                new Font((short)SystemFonts.General, Microsoft.Xna.Framework.Color.Red));

            FontSystem.Fonts.Add((short)UIAssetManager.Fonts.Headline,
                new Font((short)SystemFonts.Headline, Microsoft.Xna.Framework.Color.Yellow));
        }
    }

}
