/*
 * Applies buff 75 to the user for 60 ticks on each use frame.
 */
using TAPI;
using Terraria;
using Microsoft.Xna.Framework;

namespace IxriVex.Items
{
    public class GoldenGlockC : ModItem
    {

        public override void UseItemEffects(Player player, Rectangle rectangle)
        {
            player.AddBuff(75, 60, true);
        }
    }
}
