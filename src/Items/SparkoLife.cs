using Terraria;
using Terraria.ID;
using TAPI;
using Microsoft.Xna.Framework;

namespace IxriVex.Items
{
	public class SparkoLife : ModItem
	{
		/// <summary>
		/// Adds half the target's defense to the outgoing damage; integer division means 40 damage
		/// against 15 defense becomes 40 + 7 = 47.
		/// </summary>
		public override void DamageNPC(Player owner, NPC npc, int hitDir, ref int damage, ref float knockback, ref bool crit, ref float critMult)
		{
			damage = damage + npc.defense / 2;
		}

		/// <summary>
		/// Only raises maximum life.
		/// </summary>
		public override void Effects(Player player)
		{
			player.statLifeMax2 += 400;
		}
	}
}
