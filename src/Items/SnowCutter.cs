/*
 * Sheds dust while swinging, and on hit applies Frostburn and adds half the target's defense to
 * the damage.
 */
using Terraria;
using Terraria.ID;
using TAPI;

using Color = Microsoft.Xna.Framework.Color;
using Rectangle = Microsoft.Xna.Framework.Rectangle;
using CM = IxriVex.IxriVex;

namespace IxriVex.Items {
	public class SnowCutter : ModItem {
		public override void UseItemEffects(Player player, Rectangle rectangle) {
			// Dust scale runs from 1.4 to 2.8.
			int SI = Dust.NewDust(new Microsoft.Xna.Framework.Vector2(rectangle.X, rectangle.Y), rectangle.Width, rectangle.Height,15, player.velocity.X * 0.2f + player.direction * 3, player.velocity.Y * 0.2f, 100, new Color(), 1.4f + Main.rand.Next(15) * 0.1f);
			Main.dust[SI].noGravity = true;
		}
		public override void DamageNPC(Player owner, NPC npc, int hitDir, ref int damage, ref float knockback, ref bool crit, ref float critMult) {
			// Frostburn lasts 360 ticks; the defense bonus is rounded down (defense 25 gives +12).
			npc.AddBuff(BuffID.Frostburn, 360,true);
			damage += (npc.defense / 2);
		}
	}
}
