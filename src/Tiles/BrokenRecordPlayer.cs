/*
 * Tile that plays the IxriVex:julietstarling sound when right-clicked, then returns false, and
 * shows "Play" as hover text.
 */
using TAPI;
using Terraria;
using Microsoft.Xna.Framework.Graphics;

namespace IxriVex.Tiles
{
    public class BrokenRecordPlayer : ModTileType
    {
        public override bool RightClick(int x, int y)
        {
            Main.PlaySound("IxriVex:julietstarling", -1, -1);
            return false;
        }
        public override bool MouseOver(int x, int y, SpriteBatch sb)
        {
            API.main.MouseText("Play");
            return true;
        }
    }
}
