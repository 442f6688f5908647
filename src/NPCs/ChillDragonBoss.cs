/*
 * Drives a boss that, on every AI tick, makes four independent random rolls. On each success it
 * aims one of four projectiles at its target's centre with a little jitter, but fires only when
 * the target lies on the side the boss is moving toward. Projectiles are created only outside
 * multiplayer-client mode, while hit dust, gore and death effects run everywhere except the
 * server. SelectFrame turns the sprite toward the target and cycles animation frames, DamagePlayer
 * applies a buff on contact, and PostNPCLoot posts a defeat message.
 */
using System;
using Terraria;
using TAPI;
using Microsoft.Xna.Framework;

namespace IxriVex.NPCs {
    public class ChillDragonBoss : ModNPC {

        public override void AI() {
            // Roughly a 1-in-100 chance per tick, since Next(100) returns 0 to 99 and only 1
            // passes. Each of the four attack blocks rolls separately, so more than one can fire
            // on the same tick.
            if (Main.rand.Next(100) == 1) {
                if(npc.velocity.X != 0 || npc.velocity.Y != 0) {
                    // Next(-5, 5) excludes its upper bound, so the dust's starting speed on each
                    // axis is a whole number from -5 to 4. This dust only appears while the boss
                    // is moving.
                    int dust = Dust.NewDust(new Vector2(npc.position.X, npc.position.Y), npc.width, npc.height, 76, (float)Main.rand.Next(-5, 5), (float)Main.rand.Next(-5, 5), 50, Color.Orange, 1.5f);
                    Main.dust[dust].noGravity = true;
                }
                float projSpeed = 8f;
                Vector2 center = (npc.position + new Vector2((float)npc.width * 0.5f, npc.height / 2f));
                // sX and sY form the vector from the boss centre to the target's centre, each
                // offset by a random -20 to 20 pixels, which spreads shots around the centre.
                float sX = Main.player[npc.target].position.X + (float)(Main.player[npc.target].width * 0.5f) - (float)center.X + (Main.rand.Next(-20, 21));
                float sY = Main.player[npc.target].position.Y + (float)(Main.player[npc.target].height * 0.5f) - (float)center.Y + (Main.rand.Next(-20, 21));
                // Fires only when the target is on the side the boss is travelling toward
                // horizontally. Because this needs sX to be non-zero, the distance computed below
                // is never zero and the division cannot divide by zero. A boss with zero
                // horizontal speed never fires from this block.
                if((sX < 0 && npc.velocity.X < 0) || (sX > 0 && npc.velocity.X > 0)) {
                    Main.PlaySound(2, (int)npc.position.X, (int)npc.position.Y, 5);
                    float HC = (float)Math.Sqrt(sX * sX + sY * sY);
                    // Scales the offset to length projSpeed. For example, with sX = 300 and sY =
                    // 400 the distance is 500, HC becomes 0.016, and the velocity becomes (4.8,
                    // 6.4), whose length is 8.
                    HC = projSpeed / HC;
                    sX *= HC;
                    sY *= HC;
                    int projDam = 100;
                    int type = ProjDef.byName["Vanilla:Ice Spike"].type;
                    // netMode 1 is a multiplayer client, so the projectile is created by the
                    // single-player game or the server rather than by each client.
                    if (Main.netMode != 1) {
                        int newProj = Projectile.NewProjectile(center.X, center.Y, sX, sY, type, projDam, 0f, Main.myPlayer);
                        // The index returned by NewProjectile is used to adjust the new
                        // projectile; this attack doubles its scale and, like the others,
                        // overrides its lifetime in ticks.
                        Main.projectile[newProj].scale = 2f;
                        Main.projectile[newProj].timeLeft = 1000;
                    }
                }
                // Set whenever the roll succeeds, even if the direction check blocked the shot.
                npc.netUpdate = true;
            }
            // Same aiming and firing rules as the first attack, but with a different projectile,
            // lower damage, no scale change and no dust.
            if (Main.rand.Next(100) == 1) {
                float projSpeed = 8f;
                Vector2 center = (npc.position + new Vector2((float)npc.width * 0.5f, npc.height / 2f));
                float sX = Main.player[npc.target].position.X + (float)(Main.player[npc.target].width * 0.5f) - (float)center.X + (Main.rand.Next(-20, 21));
                float sY = Main.player[npc.target].position.Y + (float)(Main.player[npc.target].height * 0.5f) - (float)center.Y + (Main.rand.Next(-20, 21));
                if((sX < 0 && npc.velocity.X < 0) || (sX > 0 && npc.velocity.X > 0)) {
                    Main.PlaySound(2, (int)npc.position.X, (int)npc.position.Y, 5);
                    float HC = (float)Math.Sqrt(sX * sX + sY * sY);
                    HC = projSpeed / HC;
                    sX *= HC;
                    sY *= HC;
                    int projDam = 60;
                    int type = ProjDef.byName["Vanilla:Icewater Spit"].type;
                    if (Main.netMode != 1) {
                        int newProj = Projectile.NewProjectile(center.X, center.Y, sX, sY, type, projDam, 0f, Main.myPlayer);
                        Main.projectile[newProj].timeLeft = 1000;
                    }
                }
                npc.netUpdate = true;
            }
            // Next(50) makes this the most frequent attack, at about 1 in 50 per tick.
            if (Main.rand.Next(50) == 1) {
                float projSpeed = 8f;
                Vector2 center = (npc.position + new Vector2((float)npc.width * 0.5f, npc.height / 2f));
                float sX = Main.player[npc.target].position.X + (float)(Main.player[npc.target].width * 0.5f) - (float)center.X + (Main.rand.Next(-20, 21));
                float sY = Main.player[npc.target].position.Y + (float)(Main.player[npc.target].height * 0.5f) - (float)center.Y + (Main.rand.Next(-20, 21));
                if((sX < 0 && npc.velocity.X < 0) || (sX > 0 && npc.velocity.X > 0)) {
                    Main.PlaySound(2, (int)npc.position.X, (int)npc.position.Y, 5);
                    float HC = (float)Math.Sqrt(sX * sX + sY * sY);
                    HC = projSpeed / HC;
                    sX *= HC;
                    sY *= HC;
                    int projDam = 60;
                    int type = ProjDef.byName["Vanilla:Frost Blast"].type;
                    if (Main.netMode != 1) {
                        int newProj = Projectile.NewProjectile(center.X, center.Y, sX, sY, type, projDam, 0f, Main.myPlayer);
                        Main.projectile[newProj].timeLeft = 1000;
                    }
                }
                npc.netUpdate = true;
            }
            // The rarest attack, at about 1 in 200 per tick. It uses a projectile defined by this
            // mod rather than a vanilla one and lives 240 ticks instead of 1000.
            if (Main.rand.Next(200) == 1) {
                float projSpeed = 8f;
                Vector2 center = (npc.position + new Vector2((float)npc.width * 0.5f, npc.height / 2f));
                float sX = Main.player[npc.target].position.X + (float)(Main.player[npc.target].width * 0.5f) - (float)center.X + (Main.rand.Next(-20, 21));
                float sY = Main.player[npc.target].position.Y + (float)(Main.player[npc.target].height * 0.5f) - (float)center.Y + (Main.rand.Next(-20, 21));
                if ((sX < 0 && npc.velocity.X < 0) || (sX > 0 && npc.velocity.X > 0)) {
                    Main.PlaySound(2, (int)npc.position.X, (int)npc.position.Y, 5);
                    float HC = (float)Math.Sqrt(sX * sX + sY * sY);
                    HC = projSpeed / HC;
                    sX *= HC;
                    sY *= HC;
                    int projDam = 40;
                    int type = ProjDef.byName["IxriVex:FreezeAttackC"].type;
                    if (Main.netMode != 1) {
                        int newProj = Projectile.NewProjectile(center.X, center.Y, sX, sY, type, projDam, 0f, Main.myPlayer);
                        Main.projectile[newProj].timeLeft = 240;
                    }
                }
                npc.netUpdate = true;
            }

            // Once the target is dead, each tick subtracts 0.11 from vertical speed, which is
            // upward acceleration since Terraria's Y grows downward. It also caps the remaining
            // timeLeft at 10 ticks.
            if (Main.player[npc.target].dead) {
                npc.velocity.Y = npc.velocity.Y - 0.11f;
                if (npc.timeLeft > 10) {
                    npc.timeLeft = 10;
                }
            }
        }

        /// <summary>
        /// Skipped on the server (netMode 2). A hit sprays 5 dust particles and a killing blow 20;
        /// on death, every even-indexed particle is drawn at scale 3 and without gravity.
        /// </summary>
        public override void HitEffect(int hitDirection, double damage, bool isDead) {
            if (Main.netMode != 2) {
                for (int i = 0; i < (isDead ? 20 : 5); i++) {
                    int dust = Dust.NewDust(npc.position, npc.width, npc.height, 5, npc.velocity.X * 0.2f, npc.velocity.Y * 0.2f, 100, Color.White, (isDead && i % 2 == 0 ? 3f : 1f));
                    if(isDead && i % 2 == 0) {
                        Main.dust[dust].noGravity = true;
                    }
                }
                if (isDead) {
                    npc.soundHit = 0;
                    npc.soundKilled = 10;

                    // Adds 25 weightless, unlit dust particles at scale 2, each with its starting
                    // velocity multiplied by 1.4.
                    for (int k = 0; k < 25; k++) {
                        int dust = Dust.NewDust(new Vector2(npc.position.X, npc.position.Y), npc.width, npc.height, 31, 0.0f, 0.0f, 100, default(Color), 2f);
                        Main.dust[dust].velocity *= 1.4f;
                        Main.dust[dust].noLight = true;
                        Main.dust[dust].noGravity = true;
                    }

                    // Four gore pieces spawn 24 pixels up and left of the centre, each a random
                    // type from 61 to 63 (upper bound excluded). Their velocities get +1 or -1 on
                    // each axis in the four diagonal combinations so they scatter apart.
                    int gore = Gore.NewGore(npc.position + new Vector2(npc.width / 2 - 24f, npc.height / 2 - 24f), new Vector2(), Main.rand.Next(61, 64));
                    Main.gore[gore].scale = 1f;
                    Main.gore[gore].velocity.X = Main.gore[gore].velocity.X + 1f;
                    Main.gore[gore].velocity.Y = Main.gore[gore].velocity.Y + 1f;
                    gore = Gore.NewGore(npc.position + new Vector2(npc.width / 2 - 24f, npc.height / 2 - 24f), new Vector2(), Main.rand.Next(61, 64));
                    Main.gore[gore].scale = 1f;
                    Main.gore[gore].velocity.X = Main.gore[gore].velocity.X - 1f;
                    Main.gore[gore].velocity.Y = Main.gore[gore].velocity.Y + 1f;
                    gore = Gore.NewGore(npc.position + new Vector2(npc.width / 2 - 24f, npc.height / 2 - 24f), new Vector2(), Main.rand.Next(61, 64));
                    Main.gore[gore].scale = 1f;
                    Main.gore[gore].velocity.X = Main.gore[gore].velocity.X + 1f;
                    Main.gore[gore].velocity.Y = Main.gore[gore].velocity.Y - 1f;
                    gore = Gore.NewGore(npc.position + new Vector2(npc.width / 2 - 24f, npc.height / 2 - 24f), new Vector2(), Main.rand.Next(61, 64));
                    Main.gore[gore].scale = 1f;
                    Main.gore[gore].velocity.X = Main.gore[gore].velocity.X - 1f;
                    Main.gore[gore].velocity.Y = Main.gore[gore].velocity.Y - 1f;
                }
            }
        }

        public override void SelectFrame(int frameSize) {
            // frameHeight stays 1 on a dedicated server, which skips the texture lookup. Elsewhere
            // it is the texture height divided by the frame count, for example 400 / 4 = 100.
            int frameHeight = 1;
            if (!Main.dedServ) {
                frameHeight = Main.npcTexture[npc.type].Height / Main.npcFrameCount[npc.type];
            }
            // The sprite faces the target: -1 when the boss is left of the player, and 1
            // otherwise, including when their X positions are equal.
            if (npc.position.X < Main.player[npc.target].position.X) {
                npc.spriteDirection = -1;
            }
            else {
                npc.spriteDirection = 1;
            }
            // Tilts with horizontal speed; at 5 pixels per tick the rotation is 0.4 radians.
            npc.rotation = npc.velocity.X * 0.08f;
            npc.frameCounter += 1.0;
            // Advances one frame every 4 ticks. With frameHeight 100 and 4 frames, frame.Y goes 0,
            // 100, 200, 300 and then reaches 400, which the check below wraps back to 0.
            if (npc.frameCounter >= 4.0) {
                npc.frame.Y = npc.frame.Y + frameHeight;
                npc.frameCounter = 0.0;
            }
            if (npc.frame.Y >= frameHeight * Main.npcFrameCount[npc.type]) {
                npc.frame.Y = 0;
            }
        }

        public override void DamagePlayer(Player p, int hitDir, ref int damage, ref bool crit, ref float critChance){
            // Every contact hit applies buff type 46 for 3600 ticks, about 60 seconds at 60 ticks
            // per second; damage and crit are left unchanged.
            p.AddBuff(46, 3600);
        }

        public override void PostNPCLoot() {
            // Posts a chat message in colour RGB (175, 75, 255).
            Main.NewText("Chill Dragon has been defeated!", 175, 75, 255);
        }
    }
}
