/*
 * Helm that adds defense, 17% melee, magic and ranged damage, and 4 crit. Its set bonus gives
 * DefensiveBuff for one tick and three minions, with no bonus text.
 */
using TAPI;
using Terraria;

namespace IxriVex.Items

{
    public class aSilverHelmofSolace : ModItem
    {
        public override void Effects(Player p)
        {
            p.statDefense += 24;
            p.meleeDamage += 0.17f;

            p.magicDamage += 0.17f;
            p.rangedDamage += 0.17f;
            p.meleeCrit += 4;
            p.magicCrit += 4;
            p.rangedCrit += 4;

        }

        public override void ArmorSetBonus(Player p)
        {
            p.AddBuff("IxriVex:DefensiveBuff", 1, true);
            p.maxMinions += 3;
        }
    }
}
