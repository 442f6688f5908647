/*
 * Runs a flying boss NPC's per-tick behavior, hit and death effects, sprite animation and defeat
 * message through TAPI ModNPC hooks. AI makes two independent random rolls each tick. The first, a
 * 1-in-40 roll, emits dust, counts toward summoning a hornet and may fire a stinger. The second, a
 * 1-in-200 roll, may fire a venom wave. Both shots are aimed at the player in npc.target.
 * Multiplayer clients never spawn NPCs or projectiles, and the server skips HitEffect's particles.
 * SelectFrame steps down the sprite sheet using npc.frameCounter and npc.frame.Y, which persist
 * between calls.
 */
using System;
using TAPI;
using Terraria;
using Microsoft.Xna.Framework;

namespace IxriVex.NPCs
{
	public class FableWaspQueenBoss : ModNPC
	{
		public override void AI()
		{
			// ai[1] only advances inside this roll, so on average it grows once per 40 ticks.
			if (Main.rand.Next(40) == 1) {
				if (base.npc.velocity.X != 0 || base.npc.velocity.Y != 0)
				{
					// Dust appears only while moving; Next(-5, 5) yields -5 to 4, so the spray
					// leans slightly negative.
					int dust = Dust.NewDust(new Vector2(base.npc.position.X, base.npc.position.Y), base.npc.width, base.npc.height, 76, Main.rand.Next(-5, 5), Main.rand.Next(-5, 5), 50, Color.Orange, 1.5f);
					Main.dust[dust].noGravity = true;
				}
				base.npc.netUpdate = false;
				base.npc.ai[1]++;
				// Clients skip this, so the hornet is created once, by the server or in single
				// player.
				if (base.npc.ai[1] >= 10 && Main.netMode != 1) {
					int hornet = NPC.NewNPC((int)base.npc.position.X + base.npc.width / 2, (int)base.npc.position.Y + base.npc.height / 2, "Vanilla:Moss Hornet", 0);
					// Resets ai[1] to between -379 and 20. For example, a roll of 120 gives -100,
					// which needs 110 more increments (about 4400 ticks on average) before the
					// next hornet. A roll of 0 gives 20, which triggers again on the next
					// increment.
					base.npc.ai[1] = 20 - Main.rand.Next(400);
					// Only a server broadcasts the new NPC, and only for an index below 200.
					if (Main.netMode == 2 && hornet < 200)
					{
						NetMessage.SendData(23, -1, -1, "", hornet);
					}
				}
				float speed = 8f;
				Vector2 center = new Vector2(base.npc.position.X + base.npc.width * 0.5f, base.npc.position.Y + base.npc.height / 2);
				// The target's center minus this NPC's center, each axis jittered by -20 to 20
				// pixels.
				float deltaX = (Main.player[base.npc.target].position.X + Main.player[base.npc.target].width * 0.5f) - center.X + Main.rand.Next(-20, 21);
				float deltaY = (Main.player[base.npc.target].position.Y + Main.player[base.npc.target].height * 0.5f) - center.Y + Main.rand.Next(-20, 21);
				// Fires only when the target lies on the side the NPC is already moving toward. A
				// zero deltaX or zero horizontal velocity never fires, which also keeps the length
				// below nonzero.
				if ((deltaX < 0f && base.npc.velocity.X < 0f) || (deltaX > 0f && base.npc.velocity.X > 0f))
				{
					Main.PlaySound(2, (int)base.npc.position.X, (int)base.npc.position.Y, 5);
					// Rescales the offset to length 8. For (300, 400) the length is 500 and the
					// factor is 8/500 = 0.016, giving a velocity of (4.8, 6.4).
					float length = (float)Math.Sqrt(deltaX * deltaX + deltaY * deltaY);
					length = speed / length;
					deltaX *= length;
					deltaY *= length;
					int damage = 50;
					int projType = ProjDef.byName["Vanilla:Stinger"].type;
					if (Main.netMode != 1)
					{
						int proj = Projectile.NewProjectile(center.X, center.Y, deltaX, deltaY, projType, damage, 0f, Main.myPlayer);
						Main.projectile[proj].scale = 1f;
						Main.projectile[proj].timeLeft = 1000;
					}
				}
				// The flag ends this roll set to true, so the NPC's state is marked for sync.
				base.npc.netUpdate = true;
			}
			// Independent of the first roll, so both can fire on the same tick. It aims the same
			// way but fires the mod's venom wave with 30 damage and a 120-tick life, and it never
			// touches ai[1].
			if (Main.rand.Next(200) == 1) {
				float speed = 8f;
				Vector2 center = new Vector2(base.npc.position.X + base.npc.width * 0.5f, base.npc.position.Y + base.npc.height / 2);
				float deltaX = (Main.player[base.npc.target].position.X + Main.player[base.npc.target].width * 0.5f) - center.X + Main.rand.Next(-20, 21);
				float deltaY = (Main.player[base.npc.target].position.Y + Main.player[base.npc.target].height * 0.5f) - center.Y + Main.rand.Next(-20, 21);
				if ((deltaX < 0f && base.npc.velocity.X < 0f) || (deltaX > 0f && base.npc.velocity.X > 0f))
				{
					Main.PlaySound(2, (int)base.npc.position.X, (int)base.npc.position.Y, 5);
					float length = (float)Math.Sqrt(deltaX * deltaX + deltaY * deltaY);
					length = speed / length;
					deltaX *= length;
					deltaY *= length;
					int damage = 30;
					int projType = ProjDef.byName["IxriVex:VenomWaveC"].type;
					if (Main.netMode != 1)
					{
						int proj = Projectile.NewProjectile(center.X, center.Y, deltaX, deltaY, projType, damage, 0f, Main.myPlayer);
						Main.projectile[proj].timeLeft = 120;
					}
				}
				base.npc.netUpdate = true;
			}
			// While the target is dead, Y velocity falls by 1.11 every tick, accelerating the boss
			// upward. timeLeft is also capped at 10, so its lifetime runs out quickly.
			if (Main.player[base.npc.target].dead)
			{
				base.npc.velocity.Y -= 1.11f;
				if (base.npc.timeLeft > 10) 					base.npc.timeLeft = 10;
			}
		}
		
		public override void HitEffect(int hitDirection, double damage, bool isDead)
		{
			// The server (netMode 2) makes no particles. Otherwise there are 5 dust per hit and 20
			// on death, and every even-indexed death dust is scale 3 and gravity-free.
			if (Main.netMode != 2)
			{
				for (int i = 0; i < (isDead ? 20 : 5); i++)
				{
					int dust2 = Dust.NewDust(base.npc.position, base.npc.width, base.npc.height, 5, base.npc.velocity.X * 0.2f, base.npc.velocity.Y * 0.2f, 100, Color.White, ((isDead && i % 2 == 0) ? 3f : 1f));
					if (isDead && i % 2 == 0)
					{
						Main.dust[dust2].noGravity = true;
					}
				}
				if (isDead)
				{
					// Death zeroes soundHit, sets soundKilled, and then adds 25 dust whose
					// velocity is multiplied by 1.4.
					base.npc.soundHit = 0;
					base.npc.soundKilled = 1;
					for (int j = 0; j < 25; j++)
					{
						int dust = Dust.NewDust(new Vector2(base.npc.position.X, base.npc.position.Y), base.npc.width, base.npc.height, 31, 0f, 0f, 100, default(Color), 2f);
						Main.dust[dust].velocity *= 1.4f;
					Main.dust[dust].noLight = true; 
					Main.dust[dust].noGravity = true;
					}
					// Four gores start 24 pixels up and left of the center, nudged by (+1,+1),
					// (-1,+1), (+1,-1) and (-1,-1) so they spread diagonally. Each one's type is
					// 61, 62 or 63.
					int gore = Gore.NewGore(new Vector2(base.npc.position.X + base.npc.width / 2 - 24f, base.npc.position.Y + base.npc.height / 2 - 24f), default(Vector2), Main.rand.Next(61, 64));
					Main.gore[gore].scale = 1f;
					Main.gore[gore].velocity.X += 1f;
					Main.gore[gore].velocity.Y += 1f;
					gore = Gore.NewGore(new Vector2(base.npc.position.X + base.npc.width / 2 - 24f, base.npc.position.Y + base.npc.height / 2 - 24f), default(Vector2), Main.rand.Next(61, 64));
					Main.gore[gore].scale = 1f;
					Main.gore[gore].velocity.X -= 1f;
					Main.gore[gore].velocity.Y += 1f;
					gore = Gore.NewGore(new Vector2(base.npc.position.X + base.npc.width / 2 - 24f, base.npc.position.Y + base.npc.height / 2 - 24f), default(Vector2), Main.rand.Next(61, 64));
					Main.gore[gore].scale = 1f;
					Main.gore[gore].velocity.X += 1f;
					Main.gore[gore].velocity.Y -= 1f;
					gore = Gore.NewGore(new Vector2(base.npc.position.X + base.npc.width / 2 - 24f, base.npc.position.Y + base.npc.height / 2 - 24f), default(Vector2), Main.rand.Next(61, 64));
					Main.gore[gore].scale = 1f;
					Main.gore[gore].velocity.X -= 1f;
					Main.gore[gore].velocity.Y -= 1f;
				}
			}
		}
		
		
		public override void SelectFrame(int frameSize) {
			int frameHeight = 1;
			// On a dedicated server the texture is never read, and frameHeight stays 1.
			if (!Main.dedServ)
			{
				// Sheet height divided by frame count; for example, 400 pixels over 4 frames gives
				// 100.
				frameHeight = Main.npcTexture[base.npc.type].Height / Main.npcFrameCount[base.npc.type];
			}
			// Faces the target: -1 while left of the player, and 1 otherwise, including when level
			// with it.
			if (base.npc.position.X < Main.player[base.npc.target].position.X)
			{
				base.npc.spriteDirection = -1;
			}
			else
			{
				base.npc.spriteDirection = 1;
			}
			// Tilts with horizontal speed: a velocity.X of 5 gives 0.4 radians.
			base.npc.rotation = base.npc.velocity.X * 0.08f;
			base.npc.frameCounter += 1.0;
			// Advances one frame every 4 calls. frame.Y wraps to 0 once it reaches the full sheet
			// height, which is 400 in the example above.
			if (base.npc.frameCounter >= 4.0)
			{
				base.npc.frame.Y += frameHeight;
				base.npc.frameCounter = 0.0;
			}
			if (base.npc.frame.Y >= frameHeight * Main.npcFrameCount[base.npc.type])
			{
				base.npc.frame.Y = 0;
			}
		}
		public override void PostNPCLoot()
		{
			// Posts the defeat line as chat text colored (175, 75, 255).
			Main.NewText("Fabled Wasp Queen has been defeated!", 175, 75, 255, false);
		}
		
	}
}
