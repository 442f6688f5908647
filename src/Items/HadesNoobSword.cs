/*
 * Fire sword. Hits ignite the target and deal five times damage while any of four mod bosses is
 * alive. Swinging sheds orange dust and burns the wielder for 180 ticks.
 */
using TAPI;
using Terraria;
using Terraria.ID;
using Microsoft.Xna.Framework;

namespace IxriVex.Items
{
    public class HadesNoobSword : ModItem
    {
        public override void DamageNPC(Player owner, NPC npc, int hitDir, ref int damage, ref float knockback, ref bool crit, ref float critMult)
        {
            // Ignition comes first and always applies. The multiplier applies only when a boss
            // check passes; for example, 30 damage becomes 150.
            npc.AddBuff(BuffID.OnFire, 420, true);
            if (NPC.AnyNPCs(NPCDef.byName["IxriVex:TestDummyBoss"].type) || NPC.AnyNPCs(NPCDef.byName["IxriVex:CGravelordNitoBoss"].type) || NPC.AnyNPCs(NPCDef.byName["IxriVex:SwordPlayBoss"].type) || NPC.AnyNPCs(NPCDef.byName["IxriVex:QuadCannonBoss"].type))
                damage = damage * 5;
        }

        public override void UseItemEffects(Player player, Rectangle rectangle)
        {

            int dust = Dust.NewDust(new Vector2((float)rectangle.X, (float)rectangle.Y), rectangle.Width, rectangle.Height, 57, player.velocity.X * 0.2f + player.direction * 3, player.velocity.Y * 0.2f, 100, Color.Orange, 1.1f + Main.rand.Next(15) * 0.1f);
            Main.dust[dust].noGravity = true;
            player.AddBuff(BuffID.OnFire, 180, true);
        }
    }
}
