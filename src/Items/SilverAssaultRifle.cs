/*
 * Gives this rifle a one-in-three chance to save ammo and re-fires each shot as one slightly
 * deviated projectile.
 */
using Terraria;
using Terraria.ID;
using Microsoft.Xna.Framework;
using TAPI;

using Color = Microsoft.Xna.Framework.Color;
using Rectangle = Microsoft.Xna.Framework.Rectangle;
using CM = IxriVex.IxriVex;

namespace IxriVex.Items {
	public class SilverAssaultRifle : ModItem {
		public override bool ConsumeAmmo(Player p) {
			// Ammo is spent on rolls 1 and 2 only.
			return (Main.rand.Next(3) != 0);
		}
		public override bool PreShoot(Player player, Vector2 ShootPos, Vector2 ShootVelocity, int projType, int Damage, float knockback) {
			int shots = 1;
			int spread = 1;
			float spread2 = 0.7f;
			for (int i = 0; i < shots; i++) {
				// Each axis independently shifts by -0.7, 0 or 0.7.
				float SpeedX = (float)((float)ShootVelocity.X + Main.rand.Next(-spread, spread + 1) * spread2);
				float SpeedY = (float)((float)ShootVelocity.Y + Main.rand.Next(-spread, spread + 1) * spread2);
				Projectile.NewProjectile(ShootPos.X, ShootPos.Y, SpeedX, SpeedY, projType, Damage, knockback, Main.myPlayer, 0f, 0f);
			}
			// False suppresses the default shot, so only the re-fired projectile appears.
			return false;
		}
	}
}
