/*
 * Governs a surface enemy tied to the eclipse. It also sheds occasional dust while moving, bursts
 * into dust and four gore pieces on death, and runs off quickly once its target dies.
 */
using TAPI;
using Terraria;
using Microsoft.Xna.Framework;

namespace IxriVex.NPCs
{
	public class ScarecrowtheInvinsible : ModNPC
	{
		public override bool CanSpawn(int x, int y, int type, Player player)
		{
			// This roll comes first, so 7 of every 8 checks fail before the eclipse and surface
			// tests even run.
			if(Main.rand.Next(8) != 0)//8 times rarer (the only non solar eclipse spawn boost)
				return false;
			// Only a surviving roll during an eclipse on the surface returns true.
			if(Main.eclipse && player.zone["Surface"]) {
				return true;
			}
			return false;
		}
		
		
		public override void AI()
		{
			int dust = 0;
			// Next(40) == 1 holds on about 1 update in 40, and dust is made only if some velocity
			// component is nonzero, so a standing scarecrow sheds none.
			if (Main.rand.Next(40) == 1)
			{
				if (npc.velocity.X != 0f || npc.velocity.Y != 0f)
				{
					dust = Terraria.Dust.NewDust(new Vector2((float)npc.position.X, (float)npc.position.Y), npc.width, npc.height, 7, (float)Main.rand.Next(-5, 5), (float)Main.rand.Next(-5, 5), 50, Color.White, 1.5f);
					Main.dust[dust].noGravity = true;
				}
			}
			if (Main.player[npc.target].dead)
			{
				// Adds 1.11 to velocity.X on every update after the target dies; 10 updates add
				// 11.1. This is far faster than the 0.05 used by the desert enemies.
				npc.velocity.X = npc.velocity.X + 1.11f;
				if (npc.timeLeft > 10)
				{
					npc.timeLeft = 10;
				}
			}
		}
		
		public override void HitEffect(int hitDirection, double damage, bool isDead)
		{
			if(Main.netMode != 2) {//if this is a client
				// A hit makes 5 dust; a death makes 20, and the 10 with an even index are twice as
				// large and ignore gravity.
				for (int i = 0; i < (isDead ? 20 : 5); i++) {
					int dust = Dust.NewDust(npc.position, npc.width, npc.height, 7, npc.velocity.X * 0.2f, npc.velocity.Y * 0.2f, 100, Color.White, (isDead && i % 2 == 0) ? 2.0f : 1.0f);
					if (isDead && i % 2 == 0) {
						Main.dust[dust].noGravity = true;
					}
				}
				if (isDead) {
					// The sound fields are changed only on the dying hit.
					npc.soundHit = 0;
					npc.soundKilled = 6;
					// 25 more dust are scaled up in speed by 1.4 and set to no light and no
					// gravity.
					for (int i = 0; i < 25; i++) {
						int dust = Dust.NewDust(new Vector2(npc.position.X, npc.position.Y), npc.width, npc.height, 31, 0.0f, 0.0f, 100, default(Microsoft.Xna.Framework.Color), 2.0f);
						Main.dust[dust].velocity *= 1.4f;
						Main.dust[dust].noLight = true;
						Main.dust[dust].noGravity = true;
					}
					// Each gore spawns 24 units up and left of the NPC's centre. Its type is a
					// roll of Next(61, 64), so it is 61, 62 or 63.
					int gore = Gore.NewGore(new Vector2(npc.position.X + (float)(npc.width / 2) - 24f, npc.position.Y + (float)(npc.height / 2) - 24f), new Vector2(), Main.rand.Next(61, 64), 1f);
					Main.gore[gore].scale = 1f;
					// The four gore pieces get ±1 added to each axis in the four combinations
					// (+1,+1), (-1,+1), (+1,-1) and (-1,-1), so they fly apart diagonally.
					Main.gore[gore].velocity.X = Main.gore[gore].velocity.X + 1f;
					Main.gore[gore].velocity.Y = Main.gore[gore].velocity.Y + 1f;
					gore = Gore.NewGore(new Vector2(npc.position.X + (float)(npc.width / 2) - 24f, npc.position.Y + (float)(npc.height / 2) - 24f), default(Vector2), Main.rand.Next(61, 64), 1f);
					Main.gore[gore].scale = 1f;
					Main.gore[gore].velocity.X = Main.gore[gore].velocity.X - 1f;
					Main.gore[gore].velocity.Y = Main.gore[gore].velocity.Y + 1f;
					gore = Gore.NewGore(new Vector2(npc.position.X + (float)(npc.width / 2) - 24f, npc.position.Y + (float)(npc.height / 2) - 24f), default(Vector2), Main.rand.Next(61, 64), 1f);
					Main.gore[gore].scale = 1f;
					Main.gore[gore].velocity.X = Main.gore[gore].velocity.X + 1f;
					Main.gore[gore].velocity.Y = Main.gore[gore].velocity.Y - 1f;
					gore = Gore.NewGore(new Vector2(npc.position.X + (float)(npc.width / 2) - 24f, npc.position.Y + (float)(npc.height / 2) - 24f), default(Vector2), Main.rand.Next(61, 64), 1f);
					Main.gore[gore].scale = 1f;
					Main.gore[gore].velocity.X = Main.gore[gore].velocity.X - 1f;
					Main.gore[gore].velocity.Y = Main.gore[gore].velocity.Y - 1f;
				}
			}
		}
	}
}
