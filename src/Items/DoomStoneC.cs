/*
 * Raises minion damage sharply while cutting melee, magic and ranged damage by 20 percent each.
 */
using Terraria;
using Terraria.ID;
using TAPI;
using Microsoft.Xna.Framework;

namespace IxriVex.Items
{
	public class DoomStoneC : ModItem
	{
		public override void Effects(Player player)
		{
			// Adds a full 1.0, doubling the base minion multiplier, unlike the fractional
			// penalties below.
			player.minionDamage++;
			player.meleeDamage -= 0.2f;
			player.magicDamage -= 0.2f;
			player.rangedDamage -= 0.2f;
		}
		
	}
}
