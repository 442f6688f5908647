/*
 * Drives the head of a segmented worm boss. On its first AI tick outside a multiplayer client, it
 * spawns 30 body segments and a tail and links them into a chain by slot number. Every tick it may
 * spit a projectile at its target, shortens its despawn timer once the target is dead, and trails
 * dust. The segments follow that chain through ai[1] and remove themselves when a link breaks.
 * Contact applies two buffs, and death posts a message and spawns another named NPC.
 */
using System;
using Microsoft.Xna.Framework;
using TAPI;
using Terraria;

namespace IxriVex
{
	public class FortifiedEaterofWorldsHeadBoss : ModNPC
	{
		/// <summary>
		/// False until the chain is built, so the head does not spawn a new chain every tick. It
		/// stays false on multiplayer clients, which never build the chain.
		/// </summary>
		private bool segmentsSpawned;

		
		public override void AI()
		{
			{
				// Next(40) returns 0 to 39, so this branch runs on one tick in 40 on average.
				if (Main.rand.Next(40) == 1)
				{
					int sparkDust;
					// Orange sparks appear only while the head moves; a stationary head can still
					// reach the spit check.
					if (base.npc.velocity.X != 0f || base.npc.velocity.Y != 0f)
					{
						sparkDust = Dust.NewDust(new Vector2((float)base.npc.position.X, (float)base.npc.position.Y), base.npc.width, base.npc.height, 76, (float)Main.rand.Next(-5, 5), (float)Main.rand.Next(-5, 5), 50, Color.Orange, 1.5f);
						Main.dust[sparkDust].noGravity = true;
					}
					float speed = 8f;
					Vector2 mouth = new Vector2(base.npc.position.X + (float)base.npc.width * 0.5f, base.npc.position.Y + (float)(base.npc.height / 2));
					// The delta runs from the head's center to the target's center, with each axis
					// jittered by −20 to 20 pixels.
					float deltaX = Main.player[base.npc.target].position.X + (float)Main.player[base.npc.target].width * 0.5f - mouth.X + Main.rand.Next(-20, 21);
					float deltaY = Main.player[base.npc.target].position.Y + (float)Main.player[base.npc.target].height * 0.5f - mouth.Y + Main.rand.Next(-20, 21);
					// Spits only when the target lies on the side the head is moving toward. A
					// zero deltaX or zero horizontal velocity means no spit, which also keeps the
					// distance below from being zero.
					if (deltaX < 0f && base.npc.velocity.X < 0f || deltaX > 0f && base.npc.velocity.X > 0f)
					{
						Main.PlaySound(2, (int)base.npc.position.X, (int)base.npc.position.Y, 5);
						float distance = (float)Math.Sqrt((double)(deltaX * deltaX + deltaY * deltaY));
						// Scales the delta to length 8: delta (300, 400) has distance 500, giving
						// factor 8/500 = 0.016 and velocity (4.8, 6.4).
						distance = speed / distance;
						deltaX *= distance;
						deltaY *= distance;
						int spitDamage = 60;
						int spitType = ProjDef.byName["IxriVex:CMassiveVileSpit"].type;
						// Only the server or a single-player game creates the projectile, which is
						// set to scale 2 and lasts 300 ticks.
						if (Main.netMode != 1)
						{
							int spitIndex = Projectile.NewProjectile(mouth.X, mouth.Y, deltaX, deltaY, spitType, spitDamage, 0f, Main.myPlayer, 0f, 0f);
							Main.projectile[spitIndex].scale = 2f;
							Main.projectile[spitIndex].timeLeft = 300;
						}
					}
					// Set on every 1-in-40 roll, whether or not a spit was fired.
					base.npc.netUpdate = true;
				}
				if (!segmentsSpawned && Main.netMode != 1)
				{
					int previous = base.npc.whoAmI;
					int segment = 0;
					// 31 passes: passes 0–29 make bodies and pass 30 makes the tail, so the tail
					// ends the chain.
					while (segment < 31)
					{
						int segmentIndex = 0;
						if (segment >= 30)
						{
							segmentIndex = NPC.NewNPC((int)base.npc.position.X + base.npc.width / 2, (int)base.npc.position.Y + base.npc.height / 2, NPCDef.byName["IxriVex:FortifiedEaterofWorldsTail"].type, base.npc.whoAmI);
						}
						else
						{
							segmentIndex = NPC.NewNPC((int)base.npc.position.X + base.npc.width / 2, (int)base.npc.position.Y + base.npc.height / 2, NPCDef.byName["IxriVex:FortifiedEaterofWorldsBody"].type, base.npc.whoAmI);
						}
						// Links each new segment: realLife and ai[2] hold the head's slot, ai[1]
						// holds the previous link, and the previous link's ai[0] gets the new one.
						// With the head in slot 5 and new segments in 6 and 7, segment 6 gets
						// ai[1] = 5 and the head gets ai[0] = 6. Then segment 7 gets ai[1] = 6 and
						// segment 6 gets ai[0] = 7.
						Main.npc[segmentIndex].realLife = base.npc.whoAmI;
						Main.npc[segmentIndex].ai[2] = (float)base.npc.whoAmI;
						Main.npc[segmentIndex].ai[1] = (float)previous;
						Main.npc[previous].ai[0] = (float)segmentIndex;
						// Message 23 sends the new segment's NPC state, with -1 and -1 addressing
						// every client.
						NetMessage.SendData(23, -1, -1, "", segmentIndex, 0f, 0f, 0f, 0f);
						// The new segment becomes the link that the next pass attaches to.
						previous = segmentIndex;
						segment++;
					}
					segmentsSpawned = true;
				}
				// While the target is dead, timeLeft is capped at 180 ticks, and lower values are
				// kept.
				if (Main.player[base.npc.target].dead && base.npc.timeLeft > 180)
				{
					base.npc.timeLeft = 180;
				}
				// Trail dust appears on about half the ticks, sized 1.4, larger than the segments'
				// 0.9.
				if (Main.rand.Next(2) == 0)
				{
					int trailDust = Dust.NewDust(new Vector2((float)base.npc.position.X, (float)base.npc.position.Y), base.npc.width, base.npc.height, 18, base.npc.velocity.X, base.npc.velocity.Y, 100, default(Color), 1.4f);
					Main.dust[trailDust].noGravity = false;
				}

			}
		}

		/// <summary>
		/// Same visual hit pattern as the segments: nothing on the dedicated server, 5 dust per
		/// hit, and 20 on death with ten of them large and gravity-free, plus a 16-piece gore set.
		/// </summary>
		public override void HitEffect(int hitDirection, double damage, bool isDead)
		{

			if (Main.netMode != 2)
			{
				for (int i = 0; i < (isDead ? 20 : 5); i++)
				{
					int dust = Dust.NewDust(base.npc.position, base.npc.width, base.npc.height, 18, base.npc.velocity.X * 0.2f, base.npc.velocity.Y * 0.2f, 100, default(Color), (isDead && i % 2 == 0) ? 3f : 1f);
					if (isDead && i % 2 == 0)
					{
						Main.dust[dust].noGravity = true;
					}
				}
				if (isDead)
				{
                    Gore.NewGore(base.npc.position, base.npc.velocity, GoreDef.gores["IxriVex:FortifiedEaterofWorldsHeadGore1"], 1f);
                    Gore.NewGore(base.npc.position, base.npc.velocity, GoreDef.gores["IxriVex:FortifiedEaterofWorldsHeadGore2"], 1f);
                    Gore.NewGore(base.npc.position, base.npc.velocity, GoreDef.gores["IxriVex:FortifiedEaterofWorldsBodyGore1"], 1f);
					Gore.NewGore(base.npc.position, base.npc.velocity, GoreDef.gores["IxriVex:FortifiedEaterofWorldsBodyGore2"], 1f);
					Gore.NewGore(base.npc.position, base.npc.velocity, GoreDef.gores["IxriVex:FortifiedEaterofWorldsBodyGore1"], 1f);
					Gore.NewGore(base.npc.position, base.npc.velocity, GoreDef.gores["IxriVex:FortifiedEaterofWorldsBodyGore2"], 1f);
					Gore.NewGore(base.npc.position, base.npc.velocity, GoreDef.gores["IxriVex:FortifiedEaterofWorldsBodyGore1"], 1f);
					Gore.NewGore(base.npc.position, base.npc.velocity, GoreDef.gores["IxriVex:FortifiedEaterofWorldsBodyGore2"], 1f);
					Gore.NewGore(base.npc.position, base.npc.velocity, GoreDef.gores["IxriVex:FortifiedEaterofWorldsBodyGore1"], 1f);
					Gore.NewGore(base.npc.position, base.npc.velocity, GoreDef.gores["IxriVex:FortifiedEaterofWorldsBodyGore2"], 1f);
					Gore.NewGore(base.npc.position, base.npc.velocity, GoreDef.gores["IxriVex:FortifiedEaterofWorldsBodyGore1"], 1f);
					Gore.NewGore(base.npc.position, base.npc.velocity, GoreDef.gores["IxriVex:FortifiedEaterofWorldsBodyGore2"], 1f);
                    Gore.NewGore(base.npc.position, base.npc.velocity, GoreDef.gores["IxriVex:FortifiedEaterofWorldsBodyGore1"], 1f);
                    Gore.NewGore(base.npc.position, base.npc.velocity, GoreDef.gores["IxriVex:FortifiedEaterofWorldsBodyGore2"], 1f);
                    Gore.NewGore(base.npc.position, base.npc.velocity, GoreDef.gores["IxriVex:FortifiedEaterofWorldsTailGore1"], 1f);
					Gore.NewGore(base.npc.position, base.npc.velocity, GoreDef.gores["IxriVex:FortifiedEaterofWorldsTailGore2"], 1f);
				}
			}
		}


		/// <summary>
		/// Contact hits apply the same two one-minute buffs as the body segments.
		/// </summary>
		public override void DamagePlayer(Player p, int hitDir, ref int damage, ref bool crit, ref float critChance)
		{
			// Slow
			p.AddBuff(32, 3600, false);
			// Weak
			p.AddBuff(33, 3600, false);
		}



		/// <summary>
		/// Posts the boss's line in yellow (249, 249, 9) and spawns the NPC named
		/// HeadofEaterofWorld at the head's top-left corner.
		/// </summary>
		public override void PostNPCLoot()
		{
			Main.NewText("No...no! This cannot be! I'm the EATER OF WORLDS!", 249, 249, 9, false);
		
				NPC.NewNPC((int)base.npc.position.X, (int)base.npc.position.Y, "IxriVex:HeadofEaterofWorld", 0);

		}
	}
}
