/*
 * Drives the head of a 31-segment worm boss. Each tick it rolls for two aimed shots at its target:
 * a weak spray at 1 in 50 and a large spit at 1 in 20. Both fire only while the head moves
 * horizontally toward the target. On its first tick outside a multiplayer client, it spawns 30
 * body segments and a tail and links each one to the segment ahead through ai[1] and to the one
 * behind through ai[0]; the body code reads these links to follow. It also shortens its despawn
 * timer once the target dies, trails dust and applies two buffs on contact.
 */
using System;
using Terraria;
using TAPI;
using Microsoft.Xna.Framework;

namespace IxriVex
{
	public class EATEROFWORLDSHeadBoss : ModNPC
	{
        /// <summary>
        /// Per-instance flag, so the 31 segments are created once, on the first tick that runs
        /// where netMode is not 1.
        /// </summary>
        private bool segmentsSpawned;

		public override void AI()
        {
            // Next(50) returns 0–49, so this branch runs about once every 50 ticks.
            if (Main.rand.Next(50) == 1)
            {
                if (npc.velocity.X != 0f || npc.velocity.Y != 0f)
                {
                    int dustIndex = Dust.NewDust(
                        new Vector2(npc.position.X, npc.position.Y),
                        npc.width, npc.height, 76,
                        Main.rand.Next(-5, 5), Main.rand.Next(-5, 5), 
                        50, Color.Orange, 1.5f);
                    Main.dust[dustIndex].noGravity = true;
                }
                float speed = 8f;
                Vector2 center = new Vector2(npc.position.X + npc.width * 0.5f,
                    npc.position.Y + npc.height / 2);
                // Target's center minus this NPC's center, with each axis jittered by -20 to 20
                // pixels so the shots scatter.
                float dx = Main.player[npc.target].position.X + Main.player[npc.target].width 
                    * 0.5f - center.X + Main.rand.Next(-20, 21);
                float dy = Main.player[npc.target].position.Y + Main.player[npc.target].height 
                    * 0.5f - center.Y + Main.rand.Next(-20, 21);
                // dx and velocity.X must share a sign, so it fires only while heading toward the
                // target horizontally. A zero on either side blocks the shot, which also keeps
                // length below nonzero.
                if ((dx < 0f && npc.velocity.X < 0f) ||
                    (dx > 0f && npc.velocity.X > 0f))
                {
                    Main.PlaySound(0, (int)npc.position.X, (int)npc.position.Y, 5);
                    // Rescales the aim vector to a length of 8: dx 300 and dy 400 give length 500,
                    // factor 0.016 and velocity (4.8, 6.4).
                    float length = (float)Math.Sqrt(dx * dx + dy * dy);
                    length = speed / length;
                    dx *= length; dy *= length;
                    int damage = 1;
                    int projType = ProjDef.byName["Vanilla:Corrupt Spray"].type;
                    // Projectiles are created only where netMode is not 1 (single player or
                    // server), so a multiplayer client leaves spawning to the server.
                    if (Main.netMode != 1)
                    {
                        int projIndex = Projectile.NewProjectile(center.X, center.Y,
                            dx, dy, projType, damage, 0f, Main.myPlayer);
                        Main.projectile[projIndex].timeLeft = 1000;
                    }
                }
                // netUpdate is flagged whenever the roll succeeds, even if no shot was fired.
                npc.netUpdate = true;
            }
            // Same aiming as the spray above, at 1 in 20 odds, with damage 60 and the projectile
            // at double scale.
            if (Main.rand.Next(20) == 1)
            {
                float spitSpeed = 8f;
                Vector2 spitCenter = new Vector2(npc.position.X + npc.width 
                    * 0.5f, npc.position.Y + npc.height / 2);
                float spitX = Main.player[npc.target].position.X + Main.player[npc.target].width 
                    * 0.5f - spitCenter.X + Main.rand.Next(-20, 21);
                float spitY = Main.player[npc.target].position.Y + Main.player[npc.target].height 
                    * 0.5f - spitCenter.Y + Main.rand.Next(-20, 21);
                if ((spitX < 0f && npc.velocity.X < 0f) ||
                    (spitX > 0f && npc.velocity.X > 0f))
                {
                    Main.PlaySound(2, (int)npc.position.X, (int)npc.position.Y, 5);
                    float spitLength = (float)Math.Sqrt(spitX * spitX + spitY * spitY);
                    spitLength = spitSpeed / spitLength;
                    spitX *= spitLength; spitY *= spitLength;
                    int spitDamage = 60;
                    int spitType = ProjDef.byName["IxriVex:CMassiveVileSpit"].type;
                    if (Main.netMode != 1)
                    {
                        int spitIndex = Projectile.NewProjectile(spitCenter.X, spitCenter.Y,
                            spitX, spitY, spitType, spitDamage, 0f, Main.myPlayer);
                        Main.projectile[spitIndex].scale = 2f;
                        Main.projectile[spitIndex].timeLeft = 1000;
                    }
                }
                npc.netUpdate = true;
            }
            if (!segmentsSpawned && Main.netMode != 1)
            {
                int previous = npc.whoAmI;
                // i from 0 to 29 spawns body segments and i = 30 spawns the tail, 31 NPCs in all,
                // each placed at the head's center.
                for (int i = 0; i < 31; i++)
                {
                    int segment = 0;
                    if (i >= 30)
                    {
                        segment = NPC.NewNPC((int)npc.position.X + (npc.width / 2),
                            (int)npc.position.Y + (npc.height / 2),
                            NPCDef.byName["IxriVex:EATEROFWORLDSTail"].type, npc.whoAmI);
                    }
                    else
                    {
                        segment = NPC.NewNPC((int)npc.position.X + (npc.width / 2),
                            (int)npc.position.Y + (npc.height / 2),
                            NPCDef.byName["IxriVex:EATEROFWORLDSBody"].type, npc.whoAmI);
                    }
                    // realLife and ai[2] point every segment at the head; ai[1] is the segment in
                    // front, which is the head itself when i is 0.
                    Main.npc[segment].realLife = npc.whoAmI;
                    Main.npc[segment].ai[2] = npc.whoAmI;
                    Main.npc[segment].ai[1] = previous;
                    // Back-link on the previous NPC: after the loop, the head's ai[0] holds the
                    // first body and each segment's ai[0] holds the one behind it; the tail's
                    // ai[0] is not set here.
                    Main.npc[previous].ai[0] = segment;
                    NetMessage.SendData(23, -1, -1, "", segment, 0f, 0f, 0f, 0);
                    previous = segment;
                }
                segmentsSpawned = true;
            }
            // Once the target dies, the despawn timer is capped at 180 ticks, three seconds; lower
            // values are kept.
            if (Main.player[npc.target].dead && npc.timeLeft > 180)
            {
                npc.timeLeft = 180;
            }
            // On half of all ticks, a gravity-free trail dust is added that moves with the head's
            // velocity.
            if (Main.rand.Next(2) == 0)
            {
                int trailDust = Dust.NewDust(new Vector2((float)npc.position.X, 
                    (float)npc.position.Y), npc.width, npc.height, 44,
                    npc.velocity.X, npc.velocity.Y, 100, default(Color), 1.2f);
                Main.dust[trailDust].noGravity = true;
            }
		}

        public override void HitEffect(int hitDirection, double damage, bool isDead)
        {
            int index;
            if (Main.netMode != 2)
            {
                // 5 dust per hit and 20 on death; on death, the even-numbered 10 are drawn at
                // scale 3 and float, and the rest are drawn at 1.
                for (int i = 0; i < ((isDead) ? 20 : 5); i++)
                {
                    index = Dust.NewDust(
                        npc.position,
                        npc.width, npc.height, 44,
                        npc.velocity.X * 0.2f,
                        npc.velocity.Y * 0.2f, 100, default(Color), 
                        (isDead && i % 2 == 0) ? 3 : 1);
                    if (isDead && i % 2 == 0)
                    {
                        Main.dust[index].noGravity = true;
                    }
                }
                // Death scatters 16 gores: two head, twelve alternating body and two tail pieces.
                if (isDead)
                {
                    Gore.NewGore(npc.position, npc.velocity, 
                        GoreDef.gores["IxriVex:EATEROFWORLDSHeadGore1"]);
                    Gore.NewGore(npc.position, npc.velocity, 
                        GoreDef.gores["IxriVex:EATEROFWORLDSHeadGore2"]);
                    Gore.NewGore(npc.position, npc.velocity, 
                        GoreDef.gores["IxriVex:EATEROFWORLDSBodyGore1"]);
                    Gore.NewGore(npc.position, npc.velocity, 
                        GoreDef.gores["IxriVex:EATEROFWORLDSBodyGore2"]);
                    Gore.NewGore(npc.position, npc.velocity, 
                        GoreDef.gores["IxriVex:EATEROFWORLDSBodyGore1"]);
                    Gore.NewGore(npc.position, npc.velocity, 
                        GoreDef.gores["IxriVex:EATEROFWORLDSBodyGore2"]);
                    Gore.NewGore(npc.position, npc.velocity, 
                        GoreDef.gores["IxriVex:EATEROFWORLDSBodyGore1"]);
                    Gore.NewGore(npc.position, npc.velocity, 
                        GoreDef.gores["IxriVex:EATEROFWORLDSBodyGore2"]);
                    Gore.NewGore(npc.position, npc.velocity, 
                        GoreDef.gores["IxriVex:EATEROFWORLDSBodyGore1"]);
                    Gore.NewGore(npc.position, npc.velocity, 
                        GoreDef.gores["IxriVex:EATEROFWORLDSBodyGore2"]);
                    Gore.NewGore(npc.position, npc.velocity, 
                        GoreDef.gores["IxriVex:EATEROFWORLDSBodyGore1"]);
                    Gore.NewGore(npc.position, npc.velocity, 
                        GoreDef.gores["IxriVex:EATEROFWORLDSBodyGore2"]);
                    Gore.NewGore(npc.position, npc.velocity, 
                        GoreDef.gores["IxriVex:EATEROFWORLDSBodyGore1"]);
                    Gore.NewGore(npc.position, npc.velocity,
                        GoreDef.gores["IxriVex:EATEROFWORLDSBodyGore2"]);
                    Gore.NewGore(npc.position, npc.velocity, 
                        GoreDef.gores["IxriVex:EATEROFWORLDSTailGore1"]);
                    Gore.NewGore(npc.position, npc.velocity, 
                        GoreDef.gores["IxriVex:EATEROFWORLDSTailGore2"]);
                }
            }
        }

        public override void DamagePlayer(Player p, int hitDir, ref int damage, ref bool crit, ref float critChance)
        {
            // Both two-minute buffs are added on every contact.
            p.AddBuff(32, 7200);
            p.AddBuff(33, 7200);
        }

        public override void PostNPCLoot()
        {
            // Prints the message to chat in color (249, 249, 9).
            Main.NewText("The Grand Eater of Worlds, along with your brain cells has" 
                + " been killed!", 249, 249, 9, false);
        }
	}
}
