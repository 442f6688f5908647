/*
 * Trades a large movement speed penalty for defense, melee damage and knockback immunity.
 */
using Terraria;
using Terraria.ID;
using TAPI;
using Microsoft.Xna.Framework;

namespace IxriVex.Items
{
	public class DoomShieldC : ModItem
	{
		public override void Effects(Player player)
		{
			player.statDefense += 8;
			player.meleeDamage += 0.1f;
			// Assigned outright rather than added to, so it overrides any other resistance value
			// set earlier in the update.
			player.knockbackResist = 0f;
			player.moveSpeed -= 0.7f;
		}
	}
}
