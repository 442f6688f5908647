/*
 * Applies buff 30 to the user for 60 ticks on each use frame.
 */
using TAPI;

using Terraria;
using Microsoft.Xna.Framework;


namespace IxriVex.Items
{
    public class CGlassSword : ModItem
    {

        public override void UseItemEffects(Player player, Rectangle rectangle)
        {
            player.AddBuff(30, 60, true);
        }
    }
}
