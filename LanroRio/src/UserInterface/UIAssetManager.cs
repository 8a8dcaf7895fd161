using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using LanroRio.XNADisplay;
using System.Collections.Generic;
using System.Xml.Serialization;
using LanroRio.Utility;
using LanroRio.UserInterface;

namespace LanroRio.UserInterface
{
    /// <summary>
    /// Asset descriptions are registered by short key in UIAssetHash. LoadContent then builds
    /// matching textures, and UIAssets stays null until LoadContent runs.
    /// </summary>
    public static class UIAssetManager
    {
        /// <summary>
        /// Keys of the core UI textures, in the order UIAssets.LoadHash registers them; they run
        /// from 0 without a gap, as LoadContent requires.
        /// </summary>
        public enum CoreAssets
        {
            Splash1,
            Splash2,
            PlayButton,
            PlayButton_O,
            ExitButton,
            ExitButton_O,
            Gump2
        }

        /// <summary>
        /// Keys of FontSystem.Fonts; General is 0.
        /// </summary>
        public enum Fonts
        {
            General,
            General_Red,
            Headline
        }

        public class AssetData
        {
            private string _Name;
            private Point _Size;
            public AssetData(string name, Point size)
            {
                _Name = name;
                _Size = size;
            }

            public string Name
            {
                get
                {
                    return _Name;
                }
            }

            public Point Size
            {
                get
                {
                    return _Size;
                }
            }
        }

        #region Data
        // Dictionary of asset data
        private static Dictionary<short, UIAssetManager.AssetData> _UIAssetHash;
        //	Asset Texture Hash
        private static Dictionary<short, Texture2D> _UIAssets;
        #endregion

        #region Create & Destroy
        /// <summary>
        /// Initializes Game Asset manager
        /// </summary>
        public static void Initialize()
        {
            _UIAssetHash = new Dictionary<short, AssetData>();
        }
        /// <summary>
        /// Disposes of the Asset hash.
        /// </summary>
        public static void Dispose()
        {
            // After this call UIAssetHash is null, so Initialize must run again before any asset
            // is registered or LoadContent is called.
            _UIAssetHash = null;
        }
        #endregion

        #region Properties
        public static Dictionary<short, AssetData> UIAssetHash
        {
            get
            {
                return _UIAssetHash;
            }
        }

        public static Dictionary<short, Texture2D> UIAssets
        {
            get
            {
                return _UIAssets;
            }
        }

        #endregion

        #region Events
        /// <summary>
        /// Loads the content of all textures defined in the asset hash.
        /// </summary>
        public static void LoadContent(ContentManager content)
        {
            _UIAssets = new Dictionary<short, Texture2D>();
            // Keys are assumed to run contiguously from 0 to Count-1. A gap, such as keys 0, 1 and
            // 3, makes the lookup for key 2 throw KeyNotFoundException. Negative keys are never
            // loaded.
            if (_UIAssetHash.Count > 0)
                for (int i = 0; i < _UIAssetHash.Count; i++)
                {
                    _UIAssets.Add((short)i, content.Load<Texture2D>(_UIAssetHash[(short)i].Name));
                }
        }
        #endregion
    }
}
