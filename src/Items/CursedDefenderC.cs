/*
 * Green dust trails the swing, and each hit applies buff 39 to the target for 600 ticks.
 */
using TAPI;
using Terraria;
using Microsoft.Xna.Framework;

namespace IxriVex.Items
{
    public class CursedDefenderC : ModItem
    {
        public override void UseItemEffects(Player player, Rectangle rectangle)
        {

            // Scale spans 1.1 to 2.5 in 0.1 steps, and the X drift adds 3 toward the facing side.
            int dust = Dust.NewDust(new Vector2((float)rectangle.X, (float)rectangle.Y), rectangle.Width, rectangle.Height, 75, player.velocity.X * 0.2f + player.direction * 3, player.velocity.Y * 0.2f, 80, Color.Green, 1.1f + Main.rand.Next(15) * 0.1f);
            Main.dust[dust].noGravity = true;

        }

        public override void DamageNPC(Player owner, NPC npc, int hitDir, ref int damage, ref float knockback, ref bool crit, ref float critMult)
        {
            npc.AddBuff(39, 600, true);
        }
    }
}
