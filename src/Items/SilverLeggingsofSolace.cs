/*
 * Leggings that add defense, 4% damage to three classes and 17% minion damage. The set bonus
 * repeats DefensiveBuff and three minions but sets no bonus text.
 */
using TAPI;
using Terraria;

namespace IxriVex.Items

{
    public class SilverLeggingsofSolace : ModItem
    {
        public override void Effects(Player p)
        {
            p.statDefense += 20;

            p.meleeDamage += 0.04f;
            p.magicDamage += 0.04f;
            p.rangedDamage += 0.04f;
            p.minionDamage += 0.17f;
        }

        public override void ArmorSetBonus(Player p)
        {
            p.AddBuff("IxriVex:DefensiveBuff", 1, true);
            p.maxMinions += 3;
        }
    }
}
