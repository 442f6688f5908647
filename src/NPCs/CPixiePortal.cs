/*
 * Gives an NPC particle effects when struck and, in its AI, an occasional aimed projectile toward
 * its target player. Each tick there is a 1-in-10 chance of a movement trail plus a shot attempt
 * and a 1-in-2 chance of sparkle dust, and once the target is dead the despawn timer is cut short.
 */
using System;
using TAPI;
using Microsoft.Xna.Framework;
using Terraria;

namespace IxriVex.NPCs
{
    public class CPixiePortal : ModNPC
    {
        public override void HitEffect(int hitDirection, double damage, bool isDead)
        {
            int dust;
            // Particles are visual only, so a dedicated server (netMode 2) skips them.
            if (Main.netMode != 2)
            {
                for (int i = 0; i < (isDead ? 20 : 5); i++)
                {
                    // A normal hit makes 5 particles; a killing hit makes 20, and every even index
                    // among them is scaled to 3 and gravity-free.
                    dust = Dust.NewDust(npc.position, npc.width, npc.height, 57, npc.velocity.X * 0.2f, npc.velocity.Y * 0.2f, 100, Color.White, ((isDead && (i % 2 == 0)) ? 3f : 1f));
                    if (isDead && (i % 2 == 0)) Main.dust[dust].noGravity = true;
                }
                if (isDead)
                {
                    // A kill adds a further burst of 25 larger, faster, unlit particles.
                    for (int i = 0; i < 25; i++)
                    {
                        dust = Dust.NewDust(new Vector2(npc.position.X, npc.position.Y), npc.width, npc.height, 57, 0f, 0f, 100, default(Color), 2f);
                        Main.dust[dust].velocity *= 1.4f;
                        Main.dust[dust].noLight = true;
                        Main.dust[dust].noGravity = true;
                    }
                }
            }
        }
        
        public override void AI()
        {
            if (Main.rand.Next(10) == 1)
            {
                if (npc.velocity.X != 0 || npc.velocity.Y != 0)
                {
                    var dust = Dust.NewDust(new Vector2(npc.position.X, npc.position.Y), npc.width, npc.height, 76, Main.rand.Next(-5, 5), Main.rand.Next(-5, 5), 50, Color.Orange, 1.5f);
                    Main.dust[dust].noGravity = true;
                }


                var speed = 8f;
                var center = new Vector2(npc.position.X + (npc.width * 0.5f), npc.position.Y + npc.height / 2);
                // The aim point is the target's center, jittered by -20..20 pixels on each axis.
                var deltaX = Main.player[npc.target].position.X + (Main.player[npc.target].width * 0.5f) - center.X + Main.rand.Next(-20, 21);
                var deltaY = Main.player[npc.target].position.Y + (Main.player[npc.target].height * 0.5f) - center.Y + Main.rand.Next(-20, 21);
                // A shot is attempted only when horizontal velocity already points toward the
                // player, so a horizontally still NPC never fires.
                if (deltaX < 0f && npc.velocity.X < 0.0 || deltaX > 0.0 && npc.velocity.X > 0.0)
                {
                    Main.PlaySound(2, (int)npc.position.X, (int)npc.position.Y, 5);
                    var length = (float)Math.Sqrt(deltaX * deltaX + deltaY * deltaY);
                    // Rescales the offset to length 8: an offset of (300, 400) has length 500,
                    // giving a factor of 0.016 and a velocity of (4.8, 6.4).
                    length = speed / length;
                    deltaX *= length;
                    deltaY *= length;

                    var damage = 80;
                    var type = ProjDef.byName["IxriVex:AngryPixieC"].type;
                    // Only the server or single-player game creates the projectile, which lasts
                    // 480 ticks.
                    if (Main.netMode != 1)
                    {
                        var proj = Projectile.NewProjectile(center.X, center.Y, deltaX, deltaY, type, damage, 0f, Main.myPlayer);
                        Main.projectile[proj].timeLeft = 480;
                    }
                }

                npc.netUpdate = true;
            }
            if (Main.rand.Next(2) == 0)
            {
                var sparkle = Dust.NewDust(new Vector2(npc.position.X, npc.position.Y), npc.width, npc.height, 57, npc.velocity.X, npc.velocity.Y, 200, Color.White, 1f);
                Main.dust[sparkle].noGravity = false;
            }
            // With the target dead, timeLeft is capped at 10, so the NPC leaves within a few
            // ticks.
            if(Main.player[npc.target].dead)
            {
                npc.velocity.Y = npc.velocity.Y - 0f;
                if (npc.timeLeft > 10)
                {
                    npc.timeLeft = 10;
                    return;
                }
            }
        }
    }
}
