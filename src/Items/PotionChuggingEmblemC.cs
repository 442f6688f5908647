/*
 * Raises maximum life by 100 and limits one potion-stone value.
 */
using System;
using Terraria;
using Terraria.ID;
using TAPI;
using Microsoft.Xna.Framework;

namespace IxriVex.Items
{
	public class PotionChuggingEmblemC : ModItem
	{
		public override void Effects(Player player)
		{
			player.statLifeMax2 += 100;
			// Takes pStone but never more than 0.75: a pStone of 0.9 becomes 0.75, while 0.5 stays
			// 0.5.
			player.pStoneVanilla = Math.Min(player.pStone, 0.75f);
		}
	}
}
