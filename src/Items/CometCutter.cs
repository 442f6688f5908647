/*
 * Makes a melee weapon that sheds dust while swinging, chills and pierces armour on hit, and turns
 * each shot into a projectile dropped from above the cursor.
 */
using Terraria;
using Terraria.ID;
using Microsoft.Xna.Framework;
using TAPI;

using Color = Microsoft.Xna.Framework.Color;
using Rectangle = Microsoft.Xna.Framework.Rectangle;
using CM = IxriVex.IxriVex;

namespace IxriVex.Items {
	public class CometCutter : ModItem {
		public override void UseItemEffects(Player player, Rectangle rectangle) {
			// Dust drifts with a fifth of the player's velocity plus 3 in the facing direction;
			// its scale runs from 0.7 to 2.1.
			int CCD = Dust.NewDust(new Microsoft.Xna.Framework.Vector2(rectangle.X, rectangle.Y), rectangle.Width, rectangle.Height,63, player.velocity.X * 0.2f + player.direction * 3, player.velocity.Y * 0.2f, 100, Color.White, 0.7f + Main.rand.Next(15) * 0.1f);
			Main.dust[CCD].noGravity = true;
		}
		public override void DamageNPC(Player owner, NPC npc, int hitDir, ref int damage, ref float knockback, ref bool crit, ref float critMult) {
			// Frostburn lasts 720 ticks; the bonus adds half the target's defense, rounded down by
			// integer division (defense 15 gives +7).
			npc.AddBuff(BuffID.Frostburn, 720,true);
			damage += (npc.defense / 2);
		}
		public Vector2 usePos = new Vector2();
		public override bool PreShoot(Player player, Vector2 position, Vector2 velocity, int projType, int damage, float knockback) {
			// Stores the cursor's offset from the player's top-left position before running the
			// use style.
			usePos = (Main.mouseWorld - player.position);
			UseStyle(player);
			// The spawn point moves to the cursor's X, jittered by up to 10 either way, and 500
			// units above the shoot position; the velocity becomes a straight drop at the item's
			// shootSpeed.
			position.X = Main.mouseWorld.X;
			position.X += Microsoft.Xna.Framework.MathHelper.Lerp(-10f, 10f, (float)Main.rand.NextDouble());
			position.Y -= 500f;
			velocity.Y = item.shootSpeed;
			velocity.X = 0f;
			Projectile.NewProjectile(position.X, position.Y, velocity.X, velocity.Y, "IxriVex:FrozenSun", damage, knockback, player.whoAmI, 0f, 0f);
			// False suppresses the default projectile, so only the falling one is fired.
			return false;
		}
	}
}
