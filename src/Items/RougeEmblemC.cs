/*
 * Adds 5 percent damage for melee, magic and ranged and sets invisibility.
 */
using Terraria;
using Terraria.ID;
using TAPI;
using Microsoft.Xna.Framework;

namespace IxriVex.Items
{
	public class RougeEmblemC : ModItem
	{
		public override void Effects(Player player)
		{
			player.meleeDamage += 0.05f;
			player.magicDamage += 0.05f;
			player.rangedDamage += 0.05f;
			player.invis = true;
		}
	}
}
