/*
 * A melee weapon that heals the wielder 4 life per hit and swings with a custom low style, using
 * per-player arrays to stretch the animation and drive the blade rotation.
 */
using Terraria;
using Terraria.ID;
using TAPI;

using Color = Microsoft.Xna.Framework.Color;
using Rectangle = Microsoft.Xna.Framework.Rectangle;
using CM = IxriVex.IxriVex;

namespace IxriVex.Items {
	public class TheRemower : ModItem {
		public override void UseItemEffects(Player player, Rectangle rectangle) {
			int TRDI = Dust.NewDust(new Microsoft.Xna.Framework.Vector2(rectangle.X, rectangle.Y), rectangle.Width, rectangle.Height,58, player.velocity.X * 0.2f + player.direction * 3, player.velocity.Y * 0.2f, 100, Color.Black, 0.4f + Main.rand.Next(15) * 0.1f);
			Main.dust[TRDI].noGravity = true;
		}
		public override void DealtNPC(Player owner, NPC npc, int hitDir, int dmgDealt, float knockback, bool crit) {
			owner.statLife += 4;
		}
		public override void UseStyle(Player p) {
			TheRemower.UseStyles.SetStyleLow(p, item);
		}

		public class UseStyles {
			/// <summary>
			/// Each array is indexed by player.whoAmI, so every player keeps separate style state.
			/// </summary>
			public static int[] lowDelay = new int[255];
			public static int[] lowItemRotAnim = new int[255];
			public static bool[] lowState = new bool[255];

			public static void SetStyleLow(Player player, Item item) {
				int anim;
				int animMax;
				if(!lowState[player.whoAmI]) {
					lowState[player.whoAmI] = true;
					// On the first call of a swing the animation doubles: useAnimation 20 at
					// meleeSpeed 0.9 gives (int)18 × 2 = 36.
					player.itemAnimation = (int)(item.useAnimation * player.meleeSpeed) * 2;
				}
				player.itemAnimationMax = (int)(item.useAnimation * player.meleeSpeed) * 2;
				anim = player.itemAnimation;
				animMax = player.itemAnimationMax;
				if(anim <= 1) {
					// Near the end of the animation the flag resets, so the next swing
					// reinitializes.
					lowState[player.whoAmI] = false;
				}
				// A counter at 0 becomes 1 and is then reset to 120.
				if(lowDelay[player.whoAmI] <= 0) {
					lowDelay[player.whoAmI]++;
					if(lowDelay[player.whoAmI] >= 0) {
						lowDelay[player.whoAmI] = 120;
					}
				}
				// In the second half of the animation the rotation counter climbs; outside it, the
				// counter falls by 4 but never drops below 1.
				if(lowDelay[player.whoAmI] >= 1 && anim <= animMax*0.5f) {
					if(anim == animMax) {
						lowItemRotAnim[player.whoAmI] = animMax;
					}
					lowDelay[player.whoAmI]--;
					lowItemRotAnim[player.whoAmI]++;
				} else {
					lowItemRotAnim[player.whoAmI] -= 4;
					if(lowItemRotAnim[player.whoAmI] <= 0) {
						lowItemRotAnim[player.whoAmI] = 1;
					}
				}
				// With a counter of 24, animMax 36 and direction 1, (0.5 − 0.5) × −3.5 − 0.3 gives
				// −0.3.
				player.itemRotation = (((float)lowItemRotAnim[player.whoAmI] * 0.75f / (float)player.itemAnimationMax) - 0.5f) * -(float)player.direction * 3.5f - (float)player.direction * 0.3f;
				if(player.gravDir == -1f) {
					player.itemRotation *= -1f;
				}
			}
		}
	}
}
