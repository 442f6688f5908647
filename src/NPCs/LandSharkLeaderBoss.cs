/*
 * Supplies an NPC's hit and death particles, frame animation, constant dust and defeat message via
 * ModNPC overrides. AI only moves the NPC once its target is dead. Particle code is skipped on the
 * server, and SelectFrame keeps its progress in npc.frameCounter and npc.frame.Y across calls.
 */
using TAPI;
using Terraria;
using Microsoft.Xna.Framework;

namespace IxriVex.NPCs
{
	public class LandSharkLeaderBoss : ModNPC
	{
		public override void HitEffect(int hitDirection, double damage, bool isDead)
		{
			if (Main.netMode != 2)
			{
				// A hit makes 5 dust and death makes 20; every even index on death is enlarged to
				// scale 3 and gravity-free.
				for (int i = 0; i < (isDead ? 20 : 5); i++)
				{
					int dust2 = Dust.NewDust(base.npc.position, base.npc.width, base.npc.height, 32, base.npc.velocity.X * 0.2f, base.npc.velocity.Y * 0.2f, 100, Color.White, ((isDead && i % 2 == 0) ? 3f : 1f));
					if (isDead && i % 2 == 0)
					{
						Main.dust[dust2].noGravity = true;
					}
				}
				if (isDead)
				{
					// Death clears soundHit and sets soundKilled to 5, then adds 25 dust with
					// velocity scaled by 1.4.
					base.npc.soundHit = 0;
					base.npc.soundKilled = 5;
					for (int j = 0; j < 25; j++)
					{
						int dust = Dust.NewDust(new Vector2(base.npc.position.X, base.npc.position.Y), base.npc.width, base.npc.height, 31, 0f, 0f, 100, default(Color), 2f);
						Main.dust[dust].velocity *= 1.4f;
					Main.dust[dust].noLight = true; 
					Main.dust[dust].noGravity = true;
					}
					// Four gores appear 24 pixels up-left of the center, each pushed one unit
					// along a different diagonal, with types 61 to 63.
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
			// A dedicated server keeps frameHeight at 1; elsewhere it is sheet height divided by
			// frame count.
			if (!Main.dedServ)
			{
				frameHeight = Main.npcTexture[base.npc.type].Height / Main.npcFrameCount[base.npc.type];
			}
			// Mirrors the sprite toward the target: -1 while left of it, 1 otherwise.
			if (base.npc.position.X < Main.player[base.npc.target].position.X)
			{
				base.npc.spriteDirection = -1;
			}
			else
			{
				base.npc.spriteDirection = 1;
			}
			// Rotation follows horizontal speed: a velocity.X of -5 gives -0.4 radians.
			base.npc.rotation = base.npc.velocity.X * 0.08f;
			base.npc.frameCounter += 1.0;
			// A new frame every 4 calls; frame.Y resets to 0 once it reaches frameHeight times the
			// frame count.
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
		public override void AI()
		{
					// A scale-1.7 gravity-free dust every tick, with velocity components from -5
					// to 4.
					int dust = Dust.NewDust(new Vector2(base.npc.position.X, base.npc.position.Y), base.npc.width, base.npc.height, 32, Main.rand.Next(-5, 5), Main.rand.Next(-5, 5), 50, Color.White, 1.7f);
					Main.dust[dust].noGravity = true;
			if (Main.player[base.npc.target].dead)
			{
				// Subtracting a negative adds 0.11 to Y velocity every tick after the target dies,
				// so after 10 ticks it has grown by 1.1; timeLeft is capped at 10.
				base.npc.velocity.Y -= -0.11f;
				if (base.npc.timeLeft > 10) 					base.npc.timeLeft = 10;
			}
		}
		public override void PostNPCLoot()
		{
			// Chat announcement in color (175, 75, 255).
			Main.NewText("Land Shark Leader has been defeated.", 175, 75, 255, false);
		}
		
	}
}
