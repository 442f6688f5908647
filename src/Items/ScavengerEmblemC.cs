/*
 * Raises damage and critical chance for three classes and sets the coins flag.
 */
using Terraria;
using Terraria.ID;
using TAPI;
using Microsoft.Xna.Framework;

namespace IxriVex.Items
{
	public class ScavengerEmblemC : ModItem
	{
		public override void Effects(Player player)
		{
			player.meleeDamage += 0.13f;
			player.magicDamage += 0.13f;
			player.rangedDamage += 0.13f;
			// Crit bonuses are whole percentage points, while damage bonuses above are fractions.
			player.meleeCrit += 5;
			player.magicCrit += 5;
			player.rangedCrit += 5;
			player.coins = true;
		}
	}
}
