/*
 * Sheds red dust while swinging and gives the wielder 3 life for every NPC hit.
 */
using Terraria;
using Terraria.ID;
using TAPI;

using Color = Microsoft.Xna.Framework.Color;
using Rectangle = Microsoft.Xna.Framework.Rectangle;
using CM = IxriVex.IxriVex;

namespace IxriVex.Items {
	public class VampiricDefenderC : ModItem {
		public override void UseItemEffects(Player player, Rectangle rectangle) {
			// The alpha is 80 rather than 100, and the dust scale runs from 1.0 to 2.4.
			int VUI = Dust.NewDust(new Microsoft.Xna.Framework.Vector2(rectangle.X, rectangle.Y), rectangle.Width, rectangle.Height,58, player.velocity.X * 0.2f + player.direction * 3, player.velocity.Y * 0.2f, 80, Color.Red, 1f + Main.rand.Next(15) * 0.1f);
			Main.dust[VUI].noGravity = true;
		}
		public override void DealtNPC(Player owner, NPC npc, int hitDir, int dmgDealt, float knockback, bool crit) {
			// The life is added straight to statLife after the hit lands.
			owner.statLife += 3;
		}
	}
}
