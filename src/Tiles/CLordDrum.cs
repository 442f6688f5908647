/*
 * Tile that plays the lorddrum sound on right-click, gives the local player ReckoningBuff, and
 * shows "Use" as hover text.
 */
using TAPI;
using Terraria;
using Microsoft.Xna.Framework.Graphics;

namespace IxriVex.Tiles
{
    public class CLordDrum : ModTileType
    {
        public override bool RightClick(int x, int y)
        {
            Main.PlaySound("IxriVex:lorddrum", -1, -1);
            Player p = Main.player[Main.myPlayer];
            // 36000 ticks at Terraria's 60 ticks per second is ten minutes.
            p.AddBuff("IxriVex:ReckoningBuff", 36000, true);
            return true;
        }
        public override bool MouseOver(int x, int y, SpriteBatch sb)
        {
            API.main.MouseText("Use");
            return true;
        }
    }
}
