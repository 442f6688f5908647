/*
 * Drives a boss NPC that, on each AI tick, counts toward summoning armored skeletons, randomly
 * fires two kinds of aimed projectiles at its target, trails dust, and now and then jumps to a
 * random open spot near the player. AI picks the teleport destination and hands it to Teleport,
 * which moves the NPC and surrounds the jump with dust bursts. HitEffect draws blood and death
 * gore everywhere except a dedicated server, and PostNPCLoot posts a defeat line to chat. The only
 * state this code carries between ticks is the summon counter in npc.ai[1], alongside the npc
 * fields the game manages.
 */
using System;
using Microsoft.Xna.Framework;
using TAPI;
using Terraria;

namespace IxriVex.NPCs
{
    public class CGravelordNitoBoss : ModNPC
    {
        public override void AI()
        {
            // Cleared every tick so that a sync is requested only on ticks where one of the attack
            // rolls below sets it back to true. A roll sets it even when the facing test stops the
            // projectile.
            npc.netUpdate = false;

            npc.ai[1]++;

            // ai[1] counts ticks up to the summon threshold. Only single-player or the server
            // spawns, so clients never create a second copy of the skeleton.
            if (npc.ai[1] >= 10f && Main.netMode != 1)
            {
                int skeleton = NPC.NewNPC((int) npc.position.X + npc.width / 2, (int) npc.position.Y + npc.height / 2, "Vanilla:Armored Skeleton", 0);
                // Resets the counter to somewhere between -379 and 20, so the next summon waits a
                // random time. A roll of 200 gives -180, which takes 190 ticks to reach 10 again.
                // Rolls of 0 to 10 leave the counter at 10 or more, so the next tick summons
                // again.
                npc.ai[1] = 20 - Main.rand.Next(400);

                // NewNPC returns 200 when every slot is taken, so only a real new NPC is broadcast
                // to clients.
                if (Main.netMode == 2 && skeleton < 200)
                    NetMessage.SendData(23, -1, -1, "", skeleton);
            }

            // About one tick in 140 tries the large shockwave attack.
            if (Main.rand.Next(140) == 1)
            {
                float speed = 8f;
                Vector2 center = new Vector2(npc.position.X + npc.width * 0.5f, npc.position.Y + npc.height / 2);

                // Aims at the target's center, shifted by -20 to 20 pixels on each axis so shots
                // spread around it.
                float deltaX = (Main.player[npc.target].position.X + Main.player[npc.target].width * 0.5f +
                            Main.rand.Next(-20, 21)) - center.X;
                float deltaY = (Main.player[npc.target].position.Y + Main.player[npc.target].height * 0.5f +
                            Main.rand.Next(-20, 21)) - center.Y;

                // Fires only when the target lies on the side the boss is already moving toward.
                // With zero horizontal velocity neither test passes and nothing is fired. Because
                // deltaX is nonzero here, distance below is never zero.
                if (
                    (deltaX < 0.0 && npc.velocity.X < 0.0) || (deltaX > 0.0 && npc.velocity.X > 0.0))
                {
                    Main.PlaySound(0, (int) npc.position.X, (int) npc.position.Y, 5);
                    float distance = (float)Math.Sqrt(deltaX * deltaX + deltaY * deltaY);
                    // Scales the offset to a length of 8. For example, an offset of (300, 400) has
                    // distance 500 and ratio 0.016, which gives a velocity of (4.8, 6.4).
                    float ratio = speed / distance;
                    deltaX *= ratio;
                    deltaY *= ratio;
                    int damage = 100;
                    int type = ProjDef.byName["IxriVex:NitoMiasmaShockwave"].type;
                    // The sound plays on every machine, but only single-player or the server
                    // creates the projectile.
                    if (Main.netMode != 1)
                    {
                        int proj = Projectile.NewProjectile(center.X, center.Y, deltaX, deltaY, type, damage, 0.0f,
                            Main.myPlayer);
                        // Doubles the shockwave's size and keeps it alive for 600 ticks.
                        Main.projectile[proj].scale = 2;
                        Main.projectile[proj].timeLeft = 600;
                    }
                }

                npc.netUpdate = true;
            }

            // A more frequent one-in-50 roll fires a Lost Soul, using the same aiming and facing
            // test as the shockwave.
            if (Main.rand.Next(50) == 1)
            {
                float speed = 8f;
                Vector2 center = new Vector2(npc.position.X + npc.width * 0.5f, npc.position.Y + npc.height / 2);

                float deltaX = (Main.player[npc.target].position.X + Main.player[npc.target].width * 0.5f +
                            Main.rand.Next(-20, 21)) - center.X;
                float deltaY = (Main.player[npc.target].position.Y + Main.player[npc.target].height * 0.5f +
                            Main.rand.Next(-20, 21)) - center.Y;

                if (
                    (deltaX < 0.0 && npc.velocity.X < 0.0) || (deltaX > 0.0 && npc.velocity.X > 0.0))
                {
                    Main.PlaySound(2, (int) npc.position.X, (int) npc.position.Y, 5);
                    float distance = (float)Math.Sqrt(deltaX * deltaX + deltaY * deltaY);
                    float ratio = speed / distance;
                    deltaX *= ratio;
                    deltaY *= ratio;
                    int damage = 60;
                    int type = ProjDef.byName["Vanilla:Lost Soul"].type;
                    if (Main.netMode != 1)
                    {
                        int proj = Projectile.NewProjectile(center.X, center.Y, deltaX, deltaY, type, damage, 0.0f,
                            Main.myPlayer);
                        // The soul lives for 1000 ticks at its default scale.
                        Main.projectile[proj].timeLeft = 1000;
                    }
                }

                npc.netUpdate = true;
            }


            // Spawns one dust particle somewhere inside the hitbox every tick, with a random drift
            // of -5 to 4 on each axis.
            int dust = Dust.NewDust(new Vector2(npc.position.X, npc.position.Y), npc.width, npc.height, 26,
                (Main.rand.Next(-5, 5)), (Main.rand.Next(-5, 5)), 50, Color.White, 2.1f);
            Main.dust[dust].noGravity = true;

            // When the target is dead, the boss rises (Y grows downward) and its despawn timer is
            // cut to 10. The early return happens only on the tick that cuts the timer; later
            // ticks fall through to the teleport logic while the timer runs out.
            if (Main.player[npc.target].dead)
            {
                npc.velocity.Y -= 2.11f;

                if (npc.timeLeft > 10)
                {
                    npc.timeLeft = 10;
                    return;
                }
            }

            // The teleport candidate is the target's top-left corner shifted by -150 to 149 pixels
            // on each axis, then clamped to the world's pixel extent (16 pixels per tile).
            Vector2 pos = new Vector2(Main.player[npc.target].position.X + Main.rand.Next(-150, 150),
                Main.player[npc.target].position.Y + Main.rand.Next(-150, 150));

            if (pos.X < 0.0f)
            {
                pos.X = 0.0f;
            }

            if (pos.X > Main.maxTilesX * 16)
            {
                pos.X = Main.maxTilesX * 16;
            }

            if (pos.Y < 0.0f)
            {
                pos.Y = 0.0f;
            }

            if (pos.Y > Main.maxTilesY * 16)
            {
                pos.Y = Main.maxTilesY * 16;
            }

            // Requires two non-solid tiles on the row npc.width pixels below the candidate: one in
            // the candidate's column and one 16 tiles to its right. Even then, the teleport
            // happens on only one tick in 200.
            if (
                !TileDef.solid[
                    Main.tile[(int) (pos.X / 16f), (int) ((pos.Y + npc.width) / 16f)].type] &&
                !TileDef.solid[
                    Main.tile[(int) (pos.X / 16f + 16f), (int) ((pos.Y + npc.width) / 16f)].type] &&
                Main.rand.Next(200) == 0)
            {
                Teleport(pos.X, pos.Y);
            }
        }

        /// <summary>
        /// Moves the NPC to the given pixel position, leaving 20 black dust at the old spot and 20
        /// at the new one. Velocity is zeroed before the second burst, so adding it there
        /// contributes nothing, and those particles get their speed only from the -10 to 9 random
        /// range.
        /// </summary>
        public void Teleport(float X, float Y)
        {
            int dust;
            int index = 0;
            while (index < 20)
            {
                dust = Dust.NewDust(new Vector2(npc.position.X, npc.position.Y), npc.width, npc.height, 54,
                    Main.rand.Next(-10, 10), Main.rand.Next(-10, 10), 200, Color.Black, 2.0f);
                Main.dust[dust].noGravity = true;

                ++index;
            }
            npc.position.X = X;
            npc.position.Y = Y;
            npc.velocity.X = 0.0f;
            npc.velocity.Y = 0.0f;
            index = 0;
            while (index < 20)
            {
                dust = Dust.NewDust(new Vector2(X, Y), npc.width, npc.height, 54,
                    npc.velocity.X + Main.rand.Next(-10, 10), npc.velocity.Y + Main.rand.Next(-10, 10), 200,
                    Color.Black, 2.0f);
                Main.dust[dust].noGravity = true;

                ++index;
            }
        }

        /// <summary>
        /// Skipped on a dedicated server, which has nothing to draw. Each hit throws 5 blood dust
        /// carried by a fifth of the boss's velocity. The killing hit throws 20, and every
        /// even-numbered one is larger (scale 3) and ignores gravity.
        /// </summary>
        public override void HitEffect(int hitDirection, double damage, bool isDead)
        {
            int dust;
            if (Main.netMode != 2)
            {
                for (int i = 0; i < (isDead ? 20 : 5); ++i)
                {
                    dust = Dust.NewDust(npc.position, npc.width, npc.height, 5,
                        npc.velocity.X*0.2f, npc.velocity.Y*0.2f, 100, Color.White, isDead && (i%2 == 0) ? 3f : 1f);
                    if (isDead && i % 2 == 0)
                    {
                        Main.dust[dust].noGravity = true;
                    }
                }
            }

            // On death, the hit and kill sounds are cleared and 25 faster, unlit dust fill the
            // hitbox. Four gores, each a random pick of type 61 to 63, start 24 pixels left of and
            // above center and are nudged out diagonally, one toward each quadrant.
            if (Main.netMode != 2 && isDead)
            {
                npc.soundHit = 0;
                npc.soundKilled = 0;
                for (int index = 0; index < 25; ++index)
                {
                    dust = Dust.NewDust(new Vector2(npc.position.X, npc.position.Y), npc.width, npc.height, 31, 0.0f,
                        0.0f, 100, new Color(), 2.0f);
                    Main.dust[dust].velocity *= 1.4f;
                    Main.dust[dust].noLight = true;
                    Main.dust[dust].noGravity = true;
                }

                int gore = Gore.NewGore(new Vector2(npc.position.X + npc.width/2 - 24.0f,
                    npc.position.Y + npc.height/2 - 24.0f), new Vector2(), Main.rand.Next(61, 64), 1.0f);
                Main.gore[gore].scale = 1f;
                Main.gore[gore].velocity.X += 1f;
                Main.gore[gore].velocity.Y += 1f;

                gore = Gore.NewGore(new Vector2(npc.position.X + npc.width/2 - 24.0f,
                    npc.position.Y + npc.height/2 - 24.0f), new Vector2(), Main.rand.Next(61, 64), 1.0f);
                Main.gore[gore].scale = 1f;
                Main.gore[gore].velocity.X -= 1f;
                Main.gore[gore].velocity.Y += 1f;

                gore = Gore.NewGore(new Vector2(npc.position.X + npc.width/2 - 24.0f,
                    npc.position.Y + npc.height/2 - 24.0f), new Vector2(), Main.rand.Next(61, 64), 1.0f);
                Main.gore[gore].scale = 1f;
                Main.gore[gore].velocity.X += 1f;
                Main.gore[gore].velocity.Y -= 1f;

                gore = Gore.NewGore(new Vector2(npc.position.X + npc.width/2 - 24.0f,
                    npc.position.Y + npc.height/2 - 24.0f), new Vector2(), Main.rand.Next(61, 64), 1.0f);
                Main.gore[gore].scale = 1f;
                Main.gore[gore].velocity.X -= 1f;
                Main.gore[gore].velocity.Y -= 1f;
            }
        }

        public override void PostNPCLoot()
        {
            // Announces the kill in chat in the color (175, 75, 255).
            Main.NewText("Gravelord Nito has been defeated.",
                175, 75, 255);
        }
    }
}
