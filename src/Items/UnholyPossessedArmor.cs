/*
 * Body piece that adds defense, damage to four classes and crit to three. The set bonus adds buff
 * 80, more damage, fixed crit multipliers and speed, and the vanity bonus draws an afterimage.
 */
using TAPI;
using Terraria;

namespace IxriVex.Items

{
    public class UnholyPossessedArmor : ModItem
    {
        public override void Effects(Player p)
        {
            p.statDefense += 36;

            p.meleeDamage += .05f;
            p.magicDamage += .05f;
            p.rangedDamage += .05f;
            p.minionDamage += .05f;

            p.meleeCrit += 9;
            p.magicCrit += 9;
            p.rangedCrit += 9;
        }

        public override void ArmorSetBonus(Player p)
        {
            p.setBonus = "Increased damage, critical strike damage and movement speed";

            p.AddBuff(80, 1, true);
            p.meleeDamage += .1f;
            p.magicDamage += .1f;
            p.rangedDamage += .1f;

            // Crit multipliers are assigned rather than added, so any earlier value is overwritten
            // with 2.9.
            p.meleeCritMult = 2.9f;
            p.magicCritMult = 2.9f;
            p.rangedCritMult = 2.9f;

            p.moveSpeed += .5f;
        }

        public override void VanitySetBonus(Player p)
        {
            p.drawAfterimage = true;
        }
    }
}
