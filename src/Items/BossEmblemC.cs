/*
 * Grants large flat life and defense gains plus several boolean player effects while active.
 */
using Terraria;
using Terraria.ID;
using TAPI;
using Microsoft.Xna.Framework;

namespace IxriVex.Items
{
	public class BossEmblemC : ModItem
	{
		public override void Effects(Player player)
		{
			player.statLifeMax2 += 800;
			player.statDefense += 50;
			player.iceBarrier = true;
			player.slowFall = true;
			// Incremented by one each call rather than set to a fixed value.
			player.activeNPCs++;
			
		}
	}
}
