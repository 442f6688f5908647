/*
 * Gives this bow a one-in-three chance to save ammo and makes it shed dust while in use.
 */
using Terraria;
using Terraria.ID;
using Microsoft.Xna.Framework;
using TAPI;

using Color = Microsoft.Xna.Framework.Color;
using Rectangle = Microsoft.Xna.Framework.Rectangle;
using CM = IxriVex.IxriVex;

namespace IxriVex.Items {
	public class DeleleBow : ModItem {
		public override bool ConsumeAmmo(Player p) {
			// Ammo is spent on rolls 1 and 2, so two shots in three use it.
			return (Main.rand.Next(3) != 0);
		}
		public override void UseItemEffects(Player player, Rectangle rectangle) {
			// Dust drifts with a fifth of the player's velocity plus 3 in the facing direction, at
			// a fixed scale of 1.7.
			int DeleleDel = Dust.NewDust(new Microsoft.Xna.Framework.Vector2(rectangle.X, rectangle.Y), rectangle.Width, rectangle.Height,63, player.velocity.X * 0.2f + player.direction * 3, player.velocity.Y * 0.2f, 100, default(Color),1.7f);
			Main.dust[DeleleDel].noGravity = true;
		}
	}
}
