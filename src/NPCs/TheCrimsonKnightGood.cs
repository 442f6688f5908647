/*
 * Knight NPC that bursts into red dust and four gore pieces on death. It has a 1-in-20 chance per
 * tick of firing a short-lived stab projectile while moving toward its target, and a 1-in-5 chance
 * of teleporting near the target when the tested ground is open. When the target dies it is pushed
 * right and its despawn timer cut to 10, and on a server it is rebroadcast every other time step.
 */
using System;
using TAPI;
using Microsoft.Xna.Framework;
using Terraria;

namespace IxriVex.NPCs
{
    public class TheCrimsonKnightGood : ModNPC
    {
        public override void HitEffect(int hitDirection, double damage, bool isDead)
        {
            int index;
            // All of HitEffect is visual, so a dedicated server skips it.
            if (Main.netMode != 2)
            {
                for (int i = 0; i < (isDead ? 20 : 5); i++)
                {
                    // Spawns 5 particles per hit and 20 on the killing hit, where even indices are
                    // scaled to 3 and ignore gravity.
                    index = Dust.NewDust(npc.position, npc.width, npc.height, 5, npc.velocity.X * 0.2f, npc.velocity.Y * 0.2f, 100, Color.White, ((isDead && (i % 2 == 0)) ? 3f : 1f));
                    if (isDead && (i % 2 == 0)) Main.dust[index].noGravity = true;
                }
                if (isDead)
                {
                    // A killing hit switches the NPC's hit and kill sound ids to 0 and 6.
                    npc.soundHit = 0;
                    npc.soundKilled = 6;
                    for (int i = 0; i < 25; i++)
                    {
                        index = Dust.NewDust(new Vector2(npc.position.X, npc.position.Y), npc.width, npc.height, 31, 0f, 0f, 100, default(Color), 2f);
                        Main.dust[index].velocity *= 1.4f;
                        Main.dust[index].noLight = true;
                        Main.dust[index].noGravity = true;
                    }

                    // Knight explode gores
                    index = Gore.NewGore(new Vector2(npc.position.X + (npc.width / 2) - 24f, npc.position.Y + (npc.height / 2) - 24f), new Vector2(), Main.rand.Next(61, 64));
                    // This gore and the three below start 24 pixels up-left of center as type 61
                    // to 63 (upper bound exclusive); the ±1 velocity nudges send the four pieces
                    // in different diagonal directions.
                    Main.gore[index].scale = 1f;
                    Main.gore[index].velocity.X = Main.gore[index].velocity.X + 1f;
                    Main.gore[index].velocity.Y = Main.gore[index].velocity.Y + 1f;
                    index = Gore.NewGore(new Vector2(npc.position.X + (npc.width / 2) - 24f, npc.position.Y + (npc.height / 2) - 24f), new Vector2(), Main.rand.Next(61, 64));
                    Main.gore[index].scale = 1f;
                    Main.gore[index].velocity.X = Main.gore[index].velocity.X - 1f;
                    Main.gore[index].velocity.Y = Main.gore[index].velocity.Y + 1f;
                    index = Gore.NewGore(new Vector2(npc.position.X + (npc.width / 2) - 24f, npc.position.Y + (npc.height / 2) - 24f), new Vector2(), Main.rand.Next(61, 64));
                    Main.gore[index].scale = 1f;
                    Main.gore[index].velocity.X = Main.gore[index].velocity.X + 1f;
                    Main.gore[index].velocity.Y = Main.gore[index].velocity.Y - 1f;
                    index = Gore.NewGore(new Vector2(npc.position.X + (npc.width / 2) - 24f, npc.position.Y + (npc.height / 2) - 24f), new Vector2(), Main.rand.Next(61, 64));
                    Main.gore[index].scale = 1f;
                    Main.gore[index].velocity.X = Main.gore[index].velocity.X - 1f;
                    Main.gore[index].velocity.Y = Main.gore[index].velocity.Y - 1f;
                }
            }
        }

        public override void AI()
        {
            // There is a 1-in-2 chance per tick of a red trail particle.
            if (Main.rand.Next(2) == 0)
            {
                int dust = Dust.NewDust(new Vector2(npc.position.X, npc.position.Y), npc.width, npc.height, 5, npc.velocity.X, npc.velocity.Y, 100, Color.Red, 1f);
                Main.dust[dust].noGravity = false;
            }
            // There is a 1-in-20 chance per tick to aim and possibly fire; netUpdate is set on
            // every such tick whether or not a shot happens.
            if (Main.rand.Next(20) == 1)
            {


                var speed = 8f;
                var center = new Vector2(npc.position.X + (npc.width * 0.5f), npc.position.Y + npc.height / 2);
                var deltaX = Main.player[npc.target].position.X + (Main.player[npc.target].width * 0.5f) - center.X + Main.rand.Next(-20, 21);
                var deltaY = Main.player[npc.target].position.Y + (Main.player[npc.target].height * 0.5f) - center.Y + Main.rand.Next(-20, 21);
                // Fires only when horizontal velocity already points toward the player; a
                // horizontally still knight never fires.
                if (deltaX < 0f && npc.velocity.X < 0f || deltaX > 0f && npc.velocity.X > 0f)
                {
                    Main.PlaySound(2, (int)npc.position.X, (int)npc.position.Y, 5);
                    var length = (float)Math.Sqrt((deltaX * deltaX) + (deltaY * deltaY));
                    // Scales the offset to length 8: (300, 400) has length 500, giving a factor of
                    // 0.016 and a velocity of (4.8, 6.4).
                    length = speed / length;
                    deltaX *= length;
                    deltaY *= length;

                    var dmg = 160;
                    var type = ProjDef.byName["IxriVex:CCrimsonStabGud"].type;
                    // Runs on the server or in single-player only; the stab deals 160 damage and
                    // lasts 30 ticks.
                    if (Main.netMode != 1)
                    {
                        var proj = Projectile.NewProjectile(center.X, center.Y, deltaX, deltaY, type, dmg, 0f, Main.myPlayer);
                        Main.projectile[proj].timeLeft = 30;
                    }
                }

                npc.netUpdate = true;
            }
            if (Main.player[npc.target].dead)
                {
                    // Subtracting -2.11 pushes the knight right each tick while the target is
                    // dead; timeLeft is capped at 10, and only the capping tick returns early.
                    npc.velocity.X = npc.velocity.X - -2.11f;
                    if (npc.timeLeft > 10)
                    {
                        npc.timeLeft = 10;
                        return;
                    }
                }
            // Server only: the knight's index is broadcast as message 23 whenever the world time
            // is even.
            if ((Main.time % 2.0) == 0.0 && Main.netMode == 2 && npc.whoAmI < 2000)
            {
                NetMessage.SendData(23, -1, -1, "", npc.whoAmI, 0f, 0f, 0f, 0);
            }
            // Teleport candidate is the target position offset by -150..149 pixels per axis, then
            // clamped to the world's pixel bounds.
            var pos = new Vector2(Main.player[npc.target].position.X + Main.rand.Next(-150, 150), Main.player[npc.target].position.Y + Main.rand.Next(-150, 150));
            if (pos.X < 0.0)
            {
                pos.X = 0f;
            }
            if (pos.X > Main.maxTilesX * 16)
            {
                pos.X = Main.maxTilesX * 16;
            }
            if (pos.Y < 0.0)
            {
                pos.Y = 0f;
            }
            if (pos.Y > Main.maxTilesY * 16)
            {
                pos.Y = Main.maxTilesY * 16;
            }

            // Needs the tile at the spot's column and the one 16 columns further right, in the row
            // at pos.Y plus npc.width, to both be non-solid, then a 1-in-5 roll.
            if (TileDef.solid[Main.tile[(int)(pos.X / 16f), (int)((pos.Y + npc.width) / 16f)].type] || TileDef.solid[Main.tile[(int)((pos.X / 16f) + 16f), (int)((pos.Y + npc.width) / 16f)].type] || Main.rand.Next(5) != 0)
            {
                return;
            }
            Teleport(pos.X, pos.Y);
        }

        /// <summary>
        /// Makes a red puff of 20 particles at the old position, then moves and zeroes velocity,
        /// then makes 20 more at the new spot, so the spread there is purely random.
        /// </summary>
        public void Teleport(float X, float Y)
        {
            var dust = 0;
            int index = 0;
            while (index < 20)
            {
                dust = Dust.NewDust(new Vector2(npc.position.X, npc.position.Y), npc.width, npc.height, 5, Main.rand.Next(-10, 10), Main.rand.Next(-10, 10), 100, Color.Red, 2f);
                Main.dust[dust].noGravity = true;
                index++;
            }
            npc.position.X = X;
            npc.position.Y = Y;
            npc.velocity.X = 0f;
            npc.velocity.Y = 0f;
            index = 0;
            while (index < 20)
            {
                dust = Dust.NewDust(new Vector2(X, Y), npc.width, npc.height, 5, npc.velocity.X + Main.rand.Next(-10, 10), npc.velocity.Y + Main.rand.Next(-10, 10), 100, Color.Red, 2f);
                Main.dust[dust].noGravity = true;
                index++;
            }
        }
    }
}
