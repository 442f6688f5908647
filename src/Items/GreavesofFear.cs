/*
 * Leg piece that adds defense and crit chance and adds 0.11 to move speed. Its set bonus sets the
 * Panic! text, gives buff 63 for one tick and adds three minions.
 */
using TAPI;

using Terraria;

namespace IxriVex.Items

{
    public class GreavesofFear : ModItem
    {
        public override void Effects(Player p)
        {
            p.statDefense += 8;

            p.meleeCrit += 6;
            p.magicCrit += 6;
            p.rangedCrit += 6;
            p.moveSpeed += .11f;
            
        }
        public override void ArmorSetBonus(Player p)
        {
            p.setBonus = "Panic!";

            p.AddBuff(63, 1, true);
            p.maxMinions += 3;
        }
    }
}
