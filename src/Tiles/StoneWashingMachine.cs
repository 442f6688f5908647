/*
 * Right-clicking stores the tile's coordinates in Main.dresserX and dresserY, then opens the
 * clothes window.
 */
using TAPI;
using Terraria;

namespace IxriVex.Tiles
{
    public class StoneWashingMachine : ModTileType
    {
        public override bool RightClick(int x, int y)
        {
            Main.dresserX = x;
            Main.dresserY = y;
            Main.OpenClothesWindow();
            return true;
        }
    }
}
