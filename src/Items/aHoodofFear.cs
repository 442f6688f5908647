/*
 * Armor piece adding defense, crit and mana, plus a set bonus with a buff and extra minion slots.
 */
using Terraria;
using Terraria.ID;
using TAPI;
using IxriVex.Projectiles;

namespace IxriVex.Items
{
	public class aHoodofFear : ModItem
	{
		public override void Effects(Player p)
		{
			p.statDefense += 9;
			p.meleeCrit += 6;
			p.magicCrit += 6;
			p.rangedCrit += 6;
			p.statManaMax2 += 20;
		}

		public override void ArmorSetBonus(Player p)
		{
			p.setBonus = "Panic!";
			// Applied with a duration of 1, so it holds only while the set bonus keeps reapplying
			// it.
			p.AddBuff(63, 1, true);
			p.maxMinions += 3;
		}
	}
}
