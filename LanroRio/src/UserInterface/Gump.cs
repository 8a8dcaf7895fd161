/*
 * Builds a container element that records each child's ID in Children and queues the child in
 * ChildrenToBuild, optionally adding it as a tab stop. Drawing places a gray shadow of the gump's
 * own asset under the normal draw. Each down press moves the current tab stop one step forward.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace LanroRio.UserInterface
{
    public class Gump : BaseUIElement
    {
        public Gump(UI refUI, BaseUIElement parent, int x, int y)
            : base(2, refUI, parent, x, y, Color.White)
        { }

        public Gump(UI refUI, short assetID, int x, int y)
            : base(assetID, refUI, null, x, y, Color.White)
        { }

        /// <summary>
        /// Each AddChild overload adds the ID to Children and queues the element with its ID, plus
        /// a name when one is given. The tabStop overloads also append the ID to TabStops.
        /// </summary>
        public void AddChild(BaseUIElement el)
        {
            Children.Add(el.ID);
            ChildrenToBuild.Add(el, el.ID);
        }

        public void AddChild(BaseUIElement el,bool tabStop)
        {
            Children.Add(el.ID);
            ChildrenToBuild.Add(el, el.ID);

            // Tab stops keep insertion order, so the order of AddChild calls sets the focus order.
            if (tabStop)
                TabStops.Add(el.ID);
        }

        public void AddChild(BaseUIElement el,string uName)
        {
            Children.Add(el.ID);
            ChildrenToBuild.Add(el, el.ID,uName);
        }

        public void AddChild(BaseUIElement el,string uName,bool tabStop)
        {
            Children.Add(el.ID);
            ChildrenToBuild.Add(el, el.ID,uName);

            if (tabStop)
                TabStops.Add(el.ID);
        }

        public override void Draw(SpriteBatch batch)
        {
            // A negative AssetID skips the shadow. Otherwise five gray copies are drawn: at 2
            // pixels left, 2 right and 2 down with 40, then at 4 left and 4 right, 2 up, with 20.
            // They come before base.Draw, so the asset lands on top.
            if (AssetID >= 0)
            {
                batch.Draw(UIAssetManager.UIAssets[AssetID], new Vector2(AdjustedX - 2, AdjustedY), LanroRio.Utility.Colors.From(Color.Gray, 40));
                batch.Draw(UIAssetManager.UIAssets[AssetID], new Vector2(AdjustedX + 2, AdjustedY), LanroRio.Utility.Colors.From(Color.Gray, 40));

                batch.Draw(UIAssetManager.UIAssets[AssetID], new Vector2(AdjustedX, AdjustedY + 2), LanroRio.Utility.Colors.From(Color.Gray, 40));

                batch.Draw(UIAssetManager.UIAssets[AssetID], new Vector2(AdjustedX - 4, AdjustedY - 2), LanroRio.Utility.Colors.From(Color.Gray, 20));
                batch.Draw(UIAssetManager.UIAssets[AssetID], new Vector2(AdjustedX + 4, AdjustedY - 2), LanroRio.Utility.Colors.From(Color.Gray, 20));
            }

            base.Draw(batch);
        }

        public override void OnPressDown(object o)
        {
            base.OnPressDown(o);

            // With no tab stops nothing moves; otherwise each call advances CurrentTabStop by one.
            if (TabStops.Count > 0)
                CurrentTabStop++;
        }
    }
}
