/*
 * Each hit applies buff 31 to the struck NPC for 420 ticks; the item adds no other behavior.
 */
using TAPI;
using Terraria;
using Microsoft.Xna.Framework;

namespace IxriVex.Items
{
    public class HolySwordExcalibur : ModItem
    {
        public override void DamageNPC(Player owner, NPC npc, int hitDir, ref int damage, ref float knockback, ref bool crit, ref float critMult)
        {
            npc.AddBuff(31, 420, true);
        }
    }
}
