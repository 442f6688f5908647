/*
 * Helm that adds defense and 5% damage to four classes, and gives buff 80 for one tick whenever
 * Effects runs.
 */
using TAPI;
using Terraria;

namespace IxriVex.Items

{
    public class aUnholyPossessedHelmet : ModItem
    {
        public override void Effects(Player p)
        {
            p.statDefense += 28;

            p.meleeDamage += .05f;
            p.magicDamage += .05f;
            p.rangedDamage += .05f;
            p.minionDamage += .05f;

            p.AddBuff(80, 1, true);
        }
    }
}
