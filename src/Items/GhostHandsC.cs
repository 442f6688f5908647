/*
 * Adds four minion slots at the cost of 30 percent melee, magic and ranged damage.
 */
using Terraria;
using Terraria.ID;
using TAPI;
using Microsoft.Xna.Framework;

namespace IxriVex.Items
{
	public class GhostHandsC : ModItem
	{
		public override void Effects(Player player)
		{
			player.maxMinions += 4;
			player.meleeDamage -= 0.3f;
			player.magicDamage -= 0.3f;
			player.rangedDamage -= 0.3f;
		}
	}
}
