/*
 * Raises magic damage and maximum mana, with intermittent dust around the wearer.
 */
using Terraria;
using Terraria.ID;
using TAPI;
using Microsoft.Xna.Framework;

namespace IxriVex.Items
{
	public class SoulChargedSpark : ModItem
	{
		public override void Effects(Player player)
		{
			player.magicDamage += 0.18f;
			player.statManaMax2 += 100;
			// A 1-in-3 chance per call; velocity components come from Next(-5, 5), which yields -5
			// through 4.
			if (Main.rand.Next(3) == 0)
			{
				int dust = Dust.NewDust(new Vector2(player.position.X, player.position.Y), player.width, player.height, 202, Main.rand.Next(-5, 5), Main.rand.Next(-5, 5), 100, default(Color), 1.7f);
				Main.dust[dust].noGravity = true;
                Main.dust[dust].noLight = true;
			}
		}
	}
}
