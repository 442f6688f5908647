using System;
using TAPI;
using Terraria;
using Microsoft.Xna.Framework.Graphics;

namespace IxriVex.Tiles
{
    public class CLordDrum : ModTileType
    {
        public override Boolean RightClick(Int32 x, Int32 y)
        {
            Main.PlaySound("IxriVex:lorddrum", -1, -1);
            Terraria.Player p = Main.player[Main.myPlayer];
            p.AddBuff("IxriVex:ReckoningBuff", 36000, true);
            return true;
        }
        public override Boolean MouseOver(Int32 x, Int32 y, SpriteBatch sb)
        {
            API.main.MouseText("Use");
            return true;
        }
    }
}
