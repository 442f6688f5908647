/*
 * Adds mana and magic bonuses, and at low life occasionally summons a Frost Hydra projectile at
 * the player.
 */
using Terraria;
using Terraria.ID;
using TAPI;
using Microsoft.Xna.Framework;
using IxriVex.Projectiles;

namespace IxriVex.Items
{
	public class FrostHydraCrownC : ModItem
	{
		public float brightness = 0.7f;

		public override void Effects(Player p)
		{
			p.manaRegenDelayBonus++;
			p.statManaMax2 += 80;
			p.magicDamage += 0.05f;
			// Only the local owner's client spawns it; the quarter-life threshold uses integer
			// division, and Next(250) gives a 1-in-250 chance per call.
			if (p.whoAmI == Main.myPlayer && p.statLife <= (p.statLifeMax / 4) && Main.rand.Next(250) == 0)
			{
				// Spawned at the player's position with zero velocity and 100 damage, owned by
				// this player.
				int proj = Projectile.NewProjectile(p.position.X, p.position.Y, 0f, 0f, ProjDef.byName["Vanilla:Frost Hydra"].type, 100, 0f, p.whoAmI, 0f, 0f);
			}
		}
	}
}
