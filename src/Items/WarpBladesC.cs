/*
 * Sheds white dust while swinging and re-fires each shot as one projectile with a small random
 * deviation.
 */
using Terraria;
using Terraria.ID;
using Microsoft.Xna.Framework;
using TAPI;

using Color = Microsoft.Xna.Framework.Color;
using Rectangle = Microsoft.Xna.Framework.Rectangle;
using CM = IxriVex.IxriVex;

namespace IxriVex.Items {
	public class WarpBladesC : ModItem {
		public override void UseItemEffects(Player player, Rectangle rectangle) {
			// Dust scale is 1.6 plus 0 to 1.4, so it lies between 1.6 and 3.0; it drifts with the
			// player's velocity and facing.
			int WBD = Dust.NewDust(new Microsoft.Xna.Framework.Vector2(rectangle.X, rectangle.Y), rectangle.Width, rectangle.Height,61, player.velocity.X * 0.2f + player.direction * 3, player.velocity.Y * 0.2f, 100, Color.White, 1.6f + Main.rand.Next(15) * 0.1f);
			Main.dust[WBD].noGravity = true;
		}
		
		public override bool PreShoot(Player player, Vector2 ShootPos, Vector2 ShootVelocity, int projType, int Damage, float knockback) {
			int shots = 1;
			int spread = 1; 
			float spread2 = 0.4f;
			for (int i = 0; i < shots; i++) {
				// Each axis independently shifts by -0.4, 0 or 0.4, so the shot can veer in any of
				// nine combinations.
				float SpeedX = (float)((float)ShootVelocity.X + Main.rand.Next(-spread, spread + 1) * spread2);
				float SpeedY = (float)((float)ShootVelocity.Y + Main.rand.Next(-spread, spread + 1) * spread2);
				Projectile.NewProjectile(ShootPos.X, ShootPos.Y, SpeedX, SpeedY, projType, Damage, knockback, Main.myPlayer, 0f, 0f);
			}
			// False suppresses the default shot, so only this re-fired projectile appears.
			return false;
		}
	}
}
