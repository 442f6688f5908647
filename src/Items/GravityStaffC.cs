/*
 * Emits purple dust across the item's use rectangle on each use frame.
 */
using TAPI;

using Terraria;
using Microsoft.Xna.Framework;
namespace IxriVex.Items
{
    public class GravityStaffC : ModItem
    {

        public override void UseItemEffects(Player player, Rectangle rectangle)
        {

            // Scale spans 0.9 to 2.3, and noGravity keeps the dust from falling.
            int dust = Dust.NewDust(new Vector2((float)rectangle.X, (float)rectangle.Y), rectangle.Width, rectangle.Height, 58, player.velocity.X * 0.2f + player.direction * 3, player.velocity.Y * 0.2f, 100, Color.Purple, 0.9f + Main.rand.Next(15) * 0.1f);
            Main.dust[dust].noGravity = true;

        }
    }
}
