using System;
using TAPI;
using Terraria;

namespace IxriVex.Tiles
{
    public class StoneWashingMachine : ModTileType
    {
        public override Boolean RightClick(Int32 x, Int32 y)
        {
            Main.dresserX = x;
            Main.dresserY = y;
            Main.OpenClothesWindow();
            return true;
        }
    }
}
