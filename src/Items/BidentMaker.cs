/*
 * Adds orange dust along the swing on each use frame, and sets every NPC it strikes on fire.
 */
using TAPI;
using Terraria;
using Terraria.ID;
using Microsoft.Xna.Framework;

namespace IxriVex.Items
{
    public class BidentMaker : ModItem
    {
        public override void UseItemEffects(Player player, Rectangle rectangle)
        {
            int dust = Dust.NewDust(new Vector2((float)rectangle.X, (float)rectangle.Y), rectangle.Width, rectangle.Height, 120, player.velocity.X * 0.2f + player.direction * 3, player.velocity.Y * 0.2f, 100, Color.Orange, 0.9f);
            Main.dust[dust].noGravity = true;
        }
        public override void DamageNPC(Player owner, NPC npc, int hitDir, ref int damage, ref float knockback, ref bool crit, ref float critMult)
        {
            // Every hit reapplies On Fire with a 420-tick duration, which is seven seconds at the
            // game's 60 ticks per second.
            npc.AddBuff(BuffID.OnFire, 420, true);
        }
    }
}
