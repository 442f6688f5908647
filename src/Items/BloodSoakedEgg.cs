/*
 * Boosts melee damage by 20 percent, gives off occasional dust around the wearer, and heals the
 * owner one life each time they hit an NPC.
 */
using Terraria;
using Terraria.ID;
using TAPI;
using Microsoft.Xna.Framework;

namespace IxriVex.Items
{
	public class BloodSoakedEgg : ModItem
	{
		public override void Effects(Player player)
		{
			player.meleeDamage += 0.2f;
			// One chance in three per call, so the dust appears intermittently; its velocity
			// components come from Next(-5, 5), which yields -5 through 4.
			if (Main.rand.Next(3) == 0)
			{
				int dust = Dust.NewDust(new Vector2(player.position.X, player.position.Y), player.width, player.height, 5, Main.rand.Next(-5, 5), Main.rand.Next(-5, 5), 100, default(Color), 1.9f);
				Main.dust[dust].noGravity = true;
                Main.dust[dust].noLight = true;
			}
		}
		public override void DealtNPC(Player owner, NPC npc, int hitDir, int dmgDealt, float knockback, bool crit)
		{
			// Adds a flat single point of life per hit, regardless of damage dealt.
			owner.statLife++;
		}
	}
}
