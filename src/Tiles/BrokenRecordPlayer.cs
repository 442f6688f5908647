using System;
using TAPI;
using Terraria;
using Microsoft.Xna.Framework.Graphics;

namespace IxriVex.Tiles
{
    public class BrokenRecordPlayer : ModTileType
    {
        public override Boolean RightClick(Int32 x, Int32 y)
        {
            Main.PlaySound("IxriVex:julietstarling", -1, -1);
            return false;
        }
        public override Boolean MouseOver(Int32 x, Int32 y, SpriteBatch sb)
        {
            API.main.MouseText("Play");
            return true;
        }
    }
}
