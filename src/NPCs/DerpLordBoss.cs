/*
 * Runs a boss NPC that counts toward spawning Derpling minions, sometimes fires a boulder or a
 * VenomWaveC projectile at its target, and sheds dust. Minions and projectiles are created only
 * off multiplayer clients. The server broadcasts each new minion and, on even game-time ticks, the
 * boss itself. On death it scatters dust and four diagonal gores, and a chat line announces the
 * defeat after loot drops.
 */
using System;
using Microsoft.Xna.Framework;
using Terraria;

using TAPI;

namespace IxriVex.NPCs
{
	public class DerpLordBoss : ModNPC
	{
		public override void HitEffect(int hitDirection, double damage, bool isDead)
		{
			if (Main.netMode != 2)
			{
				// There are five dust per hit and twenty on death; on death, even k get scale 2
				// and odd k get scale 0.6 with gravity on.
				for (int k = 0; k < (isDead ? 20 : 5); k++)
				{
					int dust = Dust.NewDust(this.npc.position, this.npc.width, this.npc.height, 44, this.npc.velocity.X * 0.2f, this.npc.velocity.Y * 0.2f, 100, Color.White, (isDead && k % 2 == 0) ? 2f : 0.6f);
					if (isDead && k % 2 != 0)
					{
						Main.dust[dust].noGravity = false;
					}
				}
				if (isDead)
				{
					this.npc.soundHit = 1;
					this.npc.soundKilled = 18;
					for (int i = 0; i < 25; i++)
					{
						int dust = Dust.NewDust(new Vector2(this.npc.position.X, this.npc.position.Y), this.npc.width, this.npc.height, 44, 0f, 0f, 100, default(Color), 2f);
						Main.dust[dust].velocity *= 1.4f;
						Main.dust[dust].noLight = true;
						Main.dust[dust].noGravity = true;
					}
					// Each gore is a random type from 61 to 63, spawned 24 units up-left of the
					// centre and nudged to (+1,+1), (-1,+1), (+1,-1) or (-1,-1) so they fly apart.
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
			// This is cleared every tick and set again only on ticks where one of the two 1-in-100
			// attack rolls hits, even if no shot follows.
			this.npc.netUpdate = false;
			this.npc.ai[1] += 1f;
			if(this.npc.ai[1] >= 10f && Main.netMode != 1)
			{
				int new_npc = NPC.NewNPC((int)this.npc.position.X + this.npc.width / 2, (int)this.npc.position.Y + this.npc.height / 2, "Vanilla:Derpling", 0);
				// This resets the timer to between -379 and 20: a roll of 300 gives -280, so the
				// next spawn comes 290 ticks later, and any roll up to 11 spawns on the very next
				// tick.
				this.npc.ai[1] = 20-Main.rand.Next(400);
				// The new index is broadcast only by a server and only when it is below 200.
				if (Main.netMode == 2 && new_npc < 200)
				{
					NetMessage.SendData(23, -1, -1, "", new_npc, 0f, 0f, 0f, 0);
				}
			}
			if(Main.rand.Next(100) == 1)
			{
				if(this.npc.velocity.X != 0 || this.npc.velocity.Y != 0)
				{
					int dust = Dust.NewDust(new Vector2(this.npc.position.X, this.npc.position.Y), this.npc.width, this.npc.height, 3, Main.rand.Next(-5,5), Main.rand.Next(-5,5), 50, Color.Orange, 1.5f);
					Main.dust[dust].noGravity = true;
				}
				float speed = 8f;
				// The aim is the target's centre minus the boss centre, with each axis jittered by
				// -20 to 20.
				Vector2 pos_ex = new Vector2(this.npc.position.X + (this.npc.width * 0.5f), this.npc.position.Y + this.npc.height / 2);
				float delta_x_ex = (Main.player[this.npc.target].position.X + Main.player[this.npc.target].width * 0.5f) - pos_ex.X + Main.rand.Next(-20, 21);
				float delta_y_ex = (Main.player[this.npc.target].position.Y + Main.player[this.npc.target].height * 0.5f) - pos_ex.Y + Main.rand.Next(-20, 21);
				
				// A shot is fired only when the boss moves horizontally toward the target's side,
				// so zero horizontal velocity never fires.
				if ((delta_x_ex < 0f && this.npc.velocity.X < 0f) || (delta_x_ex > 0f && this.npc.velocity.X > 0f))
				{
					Main.PlaySound(2, (int)this.npc.position.X, (int)this.npc.position.Y, 5);
					// This scales the offset to length speed: (30, 40) has length 50, so the
					// factor 8/50 = 0.16 gives velocity (4.8, 6.4).
					float dist = (float)Math.Sqrt(delta_x_ex * delta_x_ex + delta_y_ex * delta_y_ex);
					dist = speed / dist;
					delta_x_ex *= dist;
					delta_y_ex *= dist;
					int dmg = 100;
					int proj_type = ProjDef.byName["Vanilla:Boulder"].type;
					if (Main.netMode != 1)
					{
						int new_projectile = Projectile.NewProjectile(pos_ex.X, pos_ex.Y, delta_x_ex, delta_y_ex, proj_type, dmg, 0f, Main.myPlayer, 0f, 0f);
						Main.projectile[new_projectile].timeLeft = 1000;
					}
				}
				this.npc.netUpdate = true;
			}
			// This is an independent roll with the same aiming rule, but damage 20 and the
			// VenomWaveC projectile.
			if(Main.rand.Next(100) == 1)
			{
				float speed = 8f;
				Vector2 pos_ex = new Vector2(this.npc.position.X + (this.npc.width * 0.5f), this.npc.position.Y + this.npc.height / 2);
				float delta_x_ex = (Main.player[this.npc.target].position.X + Main.player[this.npc.target].width * 0.5f) - pos_ex.X + Main.rand.Next(-20, 21);
				float delta_y_ex = (Main.player[this.npc.target].position.Y + Main.player[this.npc.target].height * 0.5f) - pos_ex.Y + Main.rand.Next(-20, 21);
				
				if ((delta_x_ex < 0f && this.npc.velocity.X < 0f) || (delta_x_ex > 0f && this.npc.velocity.X > 0f))
				{
					Main.PlaySound(2, (int)this.npc.position.X, (int)this.npc.position.Y, 5);
					float dist = (float)Math.Sqrt(delta_x_ex * delta_x_ex + delta_y_ex * delta_y_ex);
					dist = speed / dist;
					delta_x_ex *= dist;
					delta_y_ex *= dist;
					int dmg = 20;
					int proj_type = ProjDef.byName["IxriVex:VenomWaveC"].type;
					if (Main.netMode != 1)
					{
						int new_projectile = Projectile.NewProjectile(pos_ex.X, pos_ex.Y, delta_x_ex, delta_y_ex, proj_type, dmg, 0f, Main.myPlayer, 0f, 0f);
						Main.projectile[new_projectile].timeLeft = 1000;
					}
				}
				this.npc.netUpdate = true;
			}
			if (Main.rand.Next(2) == 0)
			{
				int dust = Dust.NewDust(new Vector2(this.npc.position.X, this.npc.position.Y), this.npc.width, this.npc.height, 64, this.npc.velocity.X, this.npc.velocity.Y, 200, Color.White, 1f);
				Main.dust[dust].noGravity = false;
			}
			// While the target is dead, the boss drifts left 0.11 per tick; the first such tick
			// clamps timeLeft to 10 and skips the sync below.
			if (Main.player[this.npc.target].dead)
			{
				this.npc.velocity.X -= 0.11f;
				if (this.npc.timeLeft > 10)
				{
					this.npc.timeLeft = 10;
					return;
				}
			}
			// Main.time is a double, so only even whole values pass; the server then broadcasts
			// message 23 for this NPC.
			if (Main.time % 2.0 == 0.0 && Main.netMode == 2 && this.npc.whoAmI < 2000)
			{
				NetMessage.SendData(23, -1, -1, "", this.npc.whoAmI, 0f, 0f, 0f, 0);
			}
		}
		
		public override void PostNPCLoot()
		{
			Main.NewText("Derp Lord has been defeated!", 175, 75, 255, false);
		}
	}
}
