/*
 * Summons the IxriVex:QuadCannonBoss 400 units above the player, announcing it with a random chat
 * line, and plays a sound with a dust burst; use is refused while that boss already exists.
 */
using Terraria;
using Terraria.ID;
using TAPI;

using Color = Microsoft.Xna.Framework.Color;
using Rectangle = Microsoft.Xna.Framework.Rectangle;
using Vector2 = Microsoft.Xna.Framework.Vector2;
using CM = IxriVex.IxriVex;

namespace IxriVex.Items {
	public class TerminateButton : ModItem {
		public override bool CanUse(Player P) {
			// Blocks a second summon while any QuadCannonBoss is alive.
			if(NPC.AnyNPCs(NPCDef.byName["IxriVex:QuadCannonBoss"].type)) {
				return false;
			}
			return true;
		}
		public override bool? UseItem(Player p) {
			int q;
			int dustID;
			// Only the server or a single-player game spawns the NPC and prints the text; netMode
			// 1 is a multiplayer client.
			if(Main.netMode != 1) {
				q = NPC.NewNPC((int)p.Center.X, (int)p.Center.Y - 400, NPCDef.byName["IxriVex:QuadCannonBoss"].type, 0);
				// Odds are 1/2 for the first line, 1/4 for the second, 1/16 for the third and 3/16
				// for the fourth.
				if(Main.rand.Next(2) == 0) {
					Main.NewText("Quad Cannon deployed.", 249, 249, 9);
				} else {
					if(Main.rand.Next(2) == 0) {
						Main.NewText("Ready for Quad Cannon?", 249, 249, 9);
					} else {
						if(Main.rand.Next(4) == 0) {
							Main.NewText("You just have to push the button don't you?", 249, 249, 9);
						} else {
							Main.NewText("Engaging Quad Cannon.", 249, 249, 9);
						}
					}
				}
			}
			// Sound and dust run everywhere except a dedicated server, where netMode is 2.
			if(Main.netMode != 2) {
				Main.PlaySound(7, (int)p.Center.X, (int)p.Center.Y, 0);
				Vector2 startPosition = p.position - new Vector2(0, 0);
				for(int i = 0; i < 15; i++) {
					// Fifteen large dust particles start inside the player's hitbox, each with
					// random velocities from -10 to 9 on both axes.
					dustID = Dust.NewDust(startPosition, p.width, p.height, 63, Main.rand.Next(-10, 10) * 1f, Main.rand.Next(-10, 10) * 1f, 100, new Color(), 2.7f);
					Main.dust[dustID].noGravity = true;
				}
			}
			return true;
		}
	}
}
