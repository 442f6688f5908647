/*
 * Gives a scarecrow boss occasional dust while it moves, plus a fast exit once its target dies.
 * Hits and death produce dust. Death adds a denser dust burst, four gores flung toward the four
 * diagonals, changed hit and death sounds, and a chat announcement.
 */
using Terraria;
using TAPI;
using Microsoft.Xna.Framework;

namespace IxriVex.NPCs
{
    public class WimpytheScarecrowBoss : ModNPC
        {
            public override void AI()
            {
                // On about 1 tick in 40, and only when the NPC has any velocity, one orange
                // floating dust is made.
                if (Main.rand.Next(40) == 1)
                {
                    if (npc.velocity.X != 0f || npc.velocity.Y != 0f)
                    {
                        int dustIndex = Dust.NewDust(new Vector2(npc.position.X, npc.position.Y),
                            npc.width, npc.height, 76, (float)Main.rand.Next(-5, 5), (float)Main.rand.Next(-5, 5), 50,
                            Color.Orange, 1.5f);
                        Main.dust[dustIndex].noGravity = true;
                    }
                }
                if (Main.player[npc.target].dead)
                {
                    // Adds 11.11 to horizontal speed on every tick while the target is dead, so
                    // the NPC keeps accelerating rightward: after three ticks, velocity.X is up by
                    // 33.33.
                    npc.velocity.X = npc.velocity.X + 11.11f;
                    // Caps the despawn timer at 10 ticks, so the NPC leaves almost at once; a
                    // lower value is left alone.
                    if (npc.timeLeft > 10)
                    {
                        npc.timeLeft = 10;
                    }
                }
            }

            public override void HitEffect(int hitDirection, double damage, bool isDead)
            {
                int index;
                if (Main.netMode != 2)
                {
                    // 5 white dust per hit and 20 on death; on death, the even-numbered half is
                    // drawn at scale 3 and is gravity-free.
                    for (int i = 0; i < ((isDead) ? 20 : 5); i++)
                    {
                        index = Dust.NewDust(npc.position, npc.width, npc.height, 5, npc.velocity.X * 0.2f,
                            npc.velocity.Y * 0.2f, 100, Color.White, (isDead && i % 2 == 0) ? 3f : 1f);
                        if (isDead && i % 2 == 0)
                        {
                            Main.dust[index].noGravity = true;
                        }
                    }
                    if (isDead)
                    {
                        // The sound fields are set only in the death branch.
                        npc.soundHit = 0;
                        npc.soundKilled = 1;
                        // 25 dust at scale 2, each sped up to 1.4 times the velocity NewDust gave
                        // it, unlit and floating.
                        for (int j = 0; j < 25; j++)
                        {
                            index = Dust.NewDust(new Vector2(npc.position.X, npc.position.Y), npc.width, npc.height,
                                31, 0f, 0f, 100, default(Color), 2f);
                            Main.dust[index].velocity *= 1.4f;
                            Main.dust[index].noLight = true;
                            Main.dust[index].noGravity = true;
                        }
                        // Each gore starts 24 pixels up and left of the center; Next(61, 64)
                        // excludes 64, so the type is 61, 62 or 63.
                        index = Gore.NewGore(new Vector2(npc.position.X + npc.width / 2 - 24f,
                            npc.position.Y + npc.height / 2 - 24f), default(Vector2),
                            Main.rand.Next(61, 64), 1f);
                        Main.gore[index].scale = 1f;
                        // The four gores get nudges of (+1,+1), (−1,+1), (+1,−1) and (−1,−1),
                        // which sends one toward each diagonal.
                        Main.gore[index].velocity.X = Main.gore[index].velocity.X + 1f;
                        Main.gore[index].velocity.Y = Main.gore[index].velocity.Y + 1f;
                        index = Gore.NewGore(new Vector2(npc.position.X + npc.width / 2 - 24f,
                            npc.position.Y + npc.height / 2 - 24f), default(Vector2),
                            Main.rand.Next(61, 64), 1f);
                        Main.gore[index].scale = 1f;
                        Main.gore[index].velocity.X = Main.gore[index].velocity.X - 1f;
                        Main.gore[index].velocity.Y = Main.gore[index].velocity.Y + 1f;
                        index = Gore.NewGore(new Vector2(npc.position.X + npc.width / 2 - 24f,
                            npc.position.Y + npc.height / 2 - 24f), default(Vector2),
                            Main.rand.Next(61, 64), 1f);
                        Main.gore[index].scale = 1f;
                        Main.gore[index].velocity.X = Main.gore[index].velocity.X + 1f;
                        Main.gore[index].velocity.Y = Main.gore[index].velocity.Y - 1f;
                        index = Gore.NewGore(new Vector2(npc.position.X + npc.width / 2 - 24f,
                            npc.position.Y + npc.height / 2 - 24f), default(Vector2),
                            Main.rand.Next(61, 64), 1f);
                        Main.gore[index].scale = 1f;
                        Main.gore[index].velocity.X = Main.gore[index].velocity.X - 1f;
                        Main.gore[index].velocity.Y = Main.gore[index].velocity.Y - 1f;
                    }
                }
            }

            public override void PostNPCLoot()
            {
                // Announces the defeat in chat with color (175, 75, 255).
                Main.NewText("Wimpy the Scarecrow has been defeated!", 175, 75, 255, false);
            }
        }
}
