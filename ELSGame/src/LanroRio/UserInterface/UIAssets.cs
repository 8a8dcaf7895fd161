using Microsoft.Xna.Framework;

namespace LanroRio.UserInterface
{
    /// <summary>
    /// Populates the asset manager with the textures used in the UI. The core asset
    /// enumerators are the keys used to fetch and work with them.
    /// </summary>
    public static class UIAssets
    {
        /// <summary>
        /// Initialize runs first so the hash is ready before any entry is added.
        /// </summary>
        public static void LoadHash()
        {
            UIAssetManager.Initialize();

            // Each entry maps a CoreAssets key to a content name and a pixel size as width by
            // height, e.g. 1280 by 720 for both splash images.
            UIAssetManager.UIAssetHash.Add((short)UIAssetManager.CoreAssets.Splash1, new UIAssetManager.AssetData("splash1", new Point(1280, 720)));
            UIAssetManager.UIAssetHash.Add((short)UIAssetManager.CoreAssets.Splash2, new UIAssetManager.AssetData("splash2", new Point(1280, 720)));
            UIAssetManager.UIAssetHash.Add((short)UIAssetManager.CoreAssets.PlayButton, new UIAssetManager.AssetData("bplay", new Point(256, 128)));
            UIAssetManager.UIAssetHash.Add((short)UIAssetManager.CoreAssets.PlayButton_O, new UIAssetManager.AssetData("bplay_o", new Point(256, 128)));
            UIAssetManager.UIAssetHash.Add((short)UIAssetManager.CoreAssets.ExitButton, new UIAssetManager.AssetData("bexit", new Point(256, 128)));
            UIAssetManager.UIAssetHash.Add((short)UIAssetManager.CoreAssets.ExitButton_O, new UIAssetManager.AssetData("bexit_o", new Point(256, 128)));

            // The menu gump is 312 pixels wide and 463 high.
            UIAssetManager.UIAssetHash.Add((short)UIAssetManager.CoreAssets.Gump2, new UIAssetManager.AssetData("gump2", new Point(312, 463)));
        }
    }
}
