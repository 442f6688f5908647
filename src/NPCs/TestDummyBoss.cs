/*
 * Runs a boss NPC that sheds dust on about half its ticks and, once ai[3] has reached 31000 and
 * the target is in line of sight, fires a missile straight at the target's centre. Missiles are
 * created only off multiplayer clients. The server broadcasts the boss on even game-time ticks. On
 * death it scatters dust and four diagonal gores, and a chat line announces the defeat after loot
 * drops.
 */
using System;
using Microsoft.Xna.Framework;
using Terraria;

using TAPI;

namespace IxriVex.NPCs
{
	public class TestDummyBoss : ModNPC
	{
		public override void HitEffect(int hitDirection, double damage, bool isDead)
		{
			if (Main.netMode != 2)
			{
				for (int k = 0; k < (isDead ? 20 : 5); k++)
				{
					// There are five dust per hit and twenty on death; on death, even k get scale
					// 3 and odd k get scale 1 without gravity.
					int dust = Dust.NewDust(this.npc.position, this.npc.width, this.npc.height, 5, this.npc.velocity.X * 0.2f, this.npc.velocity.Y * 0.2f, 100, Color.White, (isDead && k % 2 == 0) ? 3f : 1f);
					if (isDead && k % 2 != 0)
					{
						Main.dust[dust].noGravity = true;
					}
				}
				if (isDead)
				{
					this.npc.soundHit = 0;
					this.npc.soundKilled = 14;
					// Twenty-five extra dust at scale 2 are sped up by 1.4 and drawn with neither
					// light nor gravity.
					for (int i = 0; i < 25; i++)
					{
						int dust = Dust.NewDust(new Vector2(this.npc.position.X, this.npc.position.Y), this.npc.width, this.npc.height, 31, 0f, 0f, 100, default(Color), 2f);
						Main.dust[dust].velocity *= 1.4f;
						Main.dust[dust].noLight = true;
						Main.dust[dust].noGravity = true;
					}
					// These are four gores of type 61 to 63 from one point, each nudged a unit
					// along a different diagonal.
					int gore = Gore.NewGore(new Vector2(this.npc.position.X + this.npc.width / 2 - 24f, this.npc.position.Y + this.npc.height / 2 - 24f), default(Vector2), Main.rand.Next(61, 64), 1f);
					Main.gore[gore].scale = 1f;
					Main.gore[gore].velocity.X += 1f;
					Main.gore[gore].velocity.Y += 1f;
					gore = Gore.NewGore(new Vector2(this.npc.position.X + this.npc.width / 2 - 24f, this.npc.position.Y + this.npc.height / 2 - 24f), default(Vector2), Main.rand.Next(61, 64), 1f);
					Main.gore[gore].scale = 1f;
					Main.gore[gore].velocity.X -= 1f;
					Main.gore[gore].velocity.Y += 1f;
					gore = Gore.NewGore(new Vector2(this.npc.position.X + this.npc.width / 2 - 24f, this.npc.position.Y + this.npc.height / 2 - 24f), default(Vector2), Main.rand.Next(61, 64), 1f);
					Main.gore[gore].scale = 1f;
					Main.gore[gore].velocity.X += 1f;
					Main.gore[gore].velocity.Y -= 1f;
					gore = Gore.NewGore(new Vector2(this.npc.position.X + this.npc.width / 2 - 24f, this.npc.position.Y + this.npc.height / 2 - 24f), default(Vector2), Main.rand.Next(61, 64), 1f);
					Main.gore[gore].scale = 1f;
					Main.gore[gore].velocity.X -= 1f;
					Main.gore[gore].velocity.Y -= 1f;
				}
			}
		}
		
		public override void AI()
		{
			if (Main.rand.Next(2) == 0)
			{
				int dust = Dust.NewDust(new Vector2(this.npc.position.X, this.npc.position.Y), this.npc.width, this.npc.height, 6, this.npc.velocity.X, this.npc.velocity.Y, 200, Color.White, 1f);
				Main.dust[dust].noGravity = false;
			}
			// This method reads ai[3] but never writes it, so firing depends on that value being
			// raised elsewhere.
			if (this.npc.ai[3] >= 31000f)
			{
				if (Collision.CanHit(this.npc.position, this.npc.width, this.npc.height, Main.player[this.npc.target].position, Main.player[this.npc.target].width, Main.player[this.npc.target].height))
				{
					float speed = 6f;
					int damage = 60;
					int type = ProjDef.byName["Vanilla:Missile"].type;
					Main.PlaySound(2, (int)this.npc.Center.X, (int)this.npc.Center.Y, 20);
					// The angle points from the target to the boss; the -1 below flips it, so a
					// target 100 units right gives atan2(0, -100) = pi and velocity (6, 0).
					float angle = (float)Math.Atan2(this.npc.Center.Y - (Main.player[this.npc.target].position.Y + Main.player[this.npc.target].height * 0.5f), this.npc.Center.X - (Main.player[this.npc.target].position.X + Main.player[this.npc.target].width * 0.5f));
					if (Main.netMode != 1)
					{
						int proj = Projectile.NewProjectile(this.npc.Center.X, this.npc.Center.Y, (float)(Math.Cos(angle) * speed * -1.0), (float)(Math.Sin(angle) * speed * -1.0), type, damage, 0f, Main.myPlayer, 0f, 0f);
						Main.projectile[proj].rotation = (float)Math.Atan2(this.npc.Center.Y - (Main.player[this.npc.target].position.Y + Main.player[this.npc.target].height * 0.5f), this.npc.Center.X - (Main.player[this.npc.target].position.X + Main.player[this.npc.target].width * 0.5f));
						Main.projectile[proj].scale = 1f;
						Main.projectile[proj].timeLeft = 1200;
					}
					// Next(1) is always 0, so ai[0] becomes -1 after each shot.
					this.npc.ai[0] = -1 - Main.rand.Next(1);
				}
			}
			if (Main.player[this.npc.target].dead)
			{
				// While the target is dead, the boss drifts left 2.11 per tick, and the first such
				// tick clamps timeLeft to 10 and returns early.
				this.npc.velocity.X -= 2.11f;
				if (this.npc.timeLeft > 10)
				{
					this.npc.timeLeft = 10;
					return;
				}
			}
			// Only even whole values of Main.time pass, and only the server sends message 23 for
			// this NPC.
			if (Main.time % 2.0 == 0.0 && Main.netMode == 2 && this.npc.whoAmI < 2000)
			{
				NetMessage.SendData(23, -1, -1, "", this.npc.whoAmI, 0f, 0f, 0f, 0);
			}
		}
		
		public override void PostNPCLoot()
		{
			Main.NewText("Test Dummy has been defeated!", 175, 75, 255, false);
		}
	}
}
