/*
 * Melee item with a white dust trail. It poisons every NPC it hits and triples damage while any of
 * four mod bosses is active.
 */
using TAPI;
using Terraria;
using Terraria.ID;
using Microsoft.Xna.Framework;

namespace IxriVex.Items
{
    public class CGravelordSword : ModItem
    {

        public override void UseItemEffects(Player player, Rectangle rectangle)
        {

            int dust = Dust.NewDust(new Vector2((float)rectangle.X, (float)rectangle.Y), rectangle.Width, rectangle.Height, 26, player.velocity.X * 0.2f + player.direction * 3, player.velocity.Y * 0.2f, 100, Color.White, 0.2f + Main.rand.Next(15) * 0.1f);
            Main.dust[dust].noGravity = true;

        }
        public override void DamageNPC(Player owner, NPC npc, int hitDir, ref int damage, ref float knockback, ref bool crit, ref float critMult)
        {
            // Looks up the four boss types by name on every hit. Any one of them alive is enough,
            // so a 50-damage hit becomes 150.
            if (NPC.AnyNPCs(NPCDef.byName["IxriVex:TestDummyBoss"].type) || NPC.AnyNPCs(NPCDef.byName["IxriVex:CGravelordNitoBoss"].type) || NPC.AnyNPCs(NPCDef.byName["IxriVex:SwordPlayBoss"].type) || NPC.AnyNPCs(NPCDef.byName["IxriVex:QuadCannonBoss"].type))
                damage = damage * 3;
            // Poison is applied after the multiplier check, whether or not the check passed, and
            // lasts 3000 ticks.
            npc.AddBuff(BuffID.Poisoned, 3000, true);
        }

    }
}
