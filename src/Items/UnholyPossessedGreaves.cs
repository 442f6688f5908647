/*
 * Leg piece that adds 24 defense, 5% damage to melee, magic, ranged and minions, and 4 crit to the
 * first three.
 */
using TAPI;
using Terraria;

namespace IxriVex.Items

{
    public class UnholyPossessedGreaves : ModItem
    {
        public override void Effects(Player p)
        {
            p.statDefense += 24;

            p.meleeDamage += .05f;
            p.magicDamage += .05f;
            p.rangedDamage += .05f;
            p.minionDamage += .05f;

            p.meleeCrit += 4;
            p.magicCrit += 4;
            p.rangedCrit += 4;
        }
    }
}
