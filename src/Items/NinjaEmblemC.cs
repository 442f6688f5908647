/*
 * Bundles 8 percent damage for three classes with many movement, dodge and visibility flags, and
 * shows the afterimage even as vanity.
 */
using Terraria;
using Terraria.ID;
using TAPI;
using Microsoft.Xna.Framework;

namespace IxriVex.Items
{
	public class NinjaEmblemC : ModItem
	{
		public override void Effects(Player player)
		{
			player.meleeDamage += 0.08f;
			player.magicDamage += 0.08f;
			player.rangedDamage += 0.08f;
			player.invis = true;
			player.jumpBoost = true;
			player.doubleJump2 = true;
			player.noFallDmg = true;
			player.autoJump = true;
			player.onHitDodge = true;
			// Incremented rather than set, unlike the boolean flags around it.
			player.dash++;
			player.spikedBoots += 2;
			player.blackBelt = true;
			player.drawAfterimage = true;
		}
		
		/// <summary>
		/// Setting the flag here too keeps the afterimage visible when the item is worn only for
		/// looks.
		/// </summary>
		public override void VanityEffects(Player player) {
			player.drawAfterimage = true;
		}
	}
}
