/*
 * Chest piece that adds flat defense and crit chance. Its set bonus adds a buff and three minions,
 * and its vanity bonus draws an afterimage.
 */
using TAPI;
using Terraria;

namespace IxriVex.Items

{
    public class ChestSetofFear : ModItem
    {
        public override void Effects(Player p)
        {
            p.statDefense += 12;

            p.meleeCrit += 6;
            p.magicCrit += 6;
            p.rangedCrit += 6;
        }

        public override void ArmorSetBonus(Player p)
        {
            p.setBonus = "Panic!";
            p.setBonus += " Increases max number of minions by 3";

            // Buff 63 is given for only one tick, so it lasts only as long as this bonus keeps
            // reapplying it.
            p.AddBuff(63, 1, true);
            p.maxMinions += 3;

        }
        public override void VanitySetBonus(Player p)
        {
            p.drawAfterimage = true;
        }
    }
}
