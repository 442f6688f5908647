/*
 * Body piece that adds defense, crit and one minion. Its set bonus gives DefensiveBuff plus three
 * minions, and its vanity bonus draws an aura.
 */
using TAPI;
using Terraria;

namespace IxriVex.Items
{
    public class SilverArmorofSolace : ModItem
    {
        public override void Effects(Player p)
        {
            p.statDefense += 28;
            p.meleeCrit += 7;
            p.magicCrit += 7;
            p.rangedCrit += 7;
            p.maxMinions += 1;
        }

        public override void ArmorSetBonus(Player p)
        {

            p.setBonus = "Increases max number of minions by 3";
            // The one-tick duration means the buff lasts only while this bonus keeps reapplying
            // it.
            p.AddBuff("IxriVex:DefensiveBuff", 1, true);
            p.maxMinions += 3;
        }


        public override void VanitySetBonus(Player p)
        {
            p.drawAura = true;
        }

    }
}
