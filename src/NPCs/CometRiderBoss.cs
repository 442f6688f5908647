/*
 * Boss AI that backs off by day or after its target dies, and otherwise summons Skeletron Prime,
 * fires Frost Wave shots and teleports near the player. Counters ai[1] and ai[0] pace the summon
 * and the shot, and each is reset to a random negative value after use. Spawning runs only outside
 * multiplayer clients, and the server rebroadcasts the boss every other time step.
 */
using System;
using TAPI;
using Microsoft.Xna.Framework;
using Terraria;

namespace IxriVex.NPCs
{
    public class CometRiderBoss : ModNPC
    {
        public override void AI()
        {
            if (Main.dayTime)
            {
                // Pushes left by 2.11 each daytime tick and caps timeLeft at 60; only the capping
                // tick returns early, so later daytime ticks still run the rest of the AI.
                npc.velocity.X = npc.velocity.X - 2.11f;
                if (npc.timeLeft > 60)
                {
                    npc.timeLeft = 60;
                    return;
                }
            }
            if (Main.player[npc.target].dead)
                {
                    npc.velocity.Y = npc.velocity.Y - 1.11f;
                    if (npc.timeLeft > 10)
                    {
                        npc.timeLeft = 10;
                        return;
                    }
                }
            float speed = 1f;
            int damage = 60;
            npc.netUpdate = false;
            npc.ai[1] += 1f;
            
            if (npc.ai[1] >= 10.0 && Main.netMode != 1)
            {
                int prime = NPC.NewNPC((int)npc.position.X + npc.width / 2, (int)npc.position.Y + npc.height / 2, "Vanilla:Skeletron Prime", 0);
                // Next summon delay is 20 minus 0..4999: a draw of 3000 gives -2980, about 2990
                // ticks of waiting, while a draw of 10 or less keeps the counter at 10 or above,
                // so the next tick summons again.
                npc.ai[1] = 20 - Main.rand.Next(5000);
                if (Main.netMode == 2 && prime < 200)
                {
                    NetMessage.SendData(23, -1, -1, "", prime);
                }
            }
            npc.ai[0] += 1f;
            // ai[0] resets only after firing, so once it reaches 0 the shot comes on the first
            // tick with line of sight.
            if (npc.ai[0] >= 0f && Collision.CanHit(npc.position, npc.width, npc.height, Main.player[npc.target].position, Main.player[npc.target].width, Main.player[npc.target].height))
            {
                int type = ProjDef.byName["Vanilla:Frost Wave"].type;
                Main.PlaySound(2, (int)npc.Center.X, (int)npc.Center.Y, 20);
                var angle = (float)Math.Atan2(npc.Center.Y - (Main.player[npc.target].position.Y + (Main.player[npc.target].height * 0.5f)), npc.Center.X - (Main.player[npc.target].position.X + (Main.player[npc.target].width * 0.5f)));
                if (Main.netMode != 1)
                {
                    // Atan2 gives the player-to-boss angle; negating cos and sin aims the speed-1
                    // shot at the player's center.
                    var proj = Projectile.NewProjectile(npc.Center.X, npc.Center.Y, (float)(Math.Cos(angle) * speed * -1.0), (float)(Math.Sin(angle) * speed * -1.0), type, damage, 0f, Main.myPlayer);
                    Main.projectile[proj].rotation = (float)Math.Atan2(npc.Center.Y - (Main.player[npc.target].position.Y + (Main.player[npc.target].height * 0.5f)), npc.Center.X - (Main.player[npc.target].position.X + (Main.player[npc.target].width * 0.5f)));
                    Main.projectile[proj].scale = 0f;
                    Main.projectile[proj].timeLeft = 420;
                }
                // Sets a cooldown of 1 to 2000 ticks before the next shot.
                npc.ai[0] = -1 - Main.rand.Next(2000);
            }

            if ((Main.time % 2.0) == 0.0 && Main.netMode == 2 && npc.whoAmI < 2000)
            {
                NetMessage.SendData(23, -1, -1, "", npc.whoAmI);
            }
            if (!(npc.velocity.X == 0f && npc.velocity.Y == 0f))
            {
                var dust = Dust.NewDust(new Vector2(npc.position.X, npc.position.Y), npc.width, npc.height, 15, Main.rand.Next(-5, 5), Main.rand.Next(-5, 5), 50, Color.White, 1.5f);
                Main.dust[dust].noGravity = true;
            }
            // Teleport candidate is the target position offset by -150..149 pixels per axis, then
            // clamped to the world's pixel bounds.
            var pos = new Vector2(Main.player[npc.target].position.X + Main.rand.Next(-150, 150), Main.player[npc.target].position.Y + Main.rand.Next(-150, 150));
            if (pos.X < 0f)
            {
                pos.X = 0f;
            }
            if (pos.X > Main.maxTilesX * 16)
            {
                pos.X = Main.maxTilesX * 16;
            }
            if (pos.Y < 0f)
            {
                pos.Y = 0f;
            }
            if (pos.Y > Main.maxTilesY * 16)
            {
                pos.Y = Main.maxTilesY * 16;
            }

            // Needs both tested tiles to be non-solid, one at the spot's column and one 16 tile
            // columns further right, in the row at pos.Y plus npc.width, and then a 1-in-4 roll.
            if (TileDef.solid[Main.tile[(int)(pos.X / 16f), (int)((pos.Y + npc.width) / 16f)].type] || TileDef.solid[Main.tile[(int)((pos.X / 16f) + 16f), (int)((pos.Y + npc.width) / 16f)].type] || Main.rand.Next(4) != 0)
            {
                return;
            }
            Teleport(pos.X, pos.Y);
        }

        /// <summary>
        /// Spawns 20 particles at the old spot, then sets the position and zeroes velocity, then
        /// spawns 20 at the new spot.
        /// </summary>
        public void Teleport(float X, float Y)
        {
            var dust = 0;
            int index = 0;
            while (index < 20)
            {
                dust = Dust.NewDust(new Vector2(npc.position.X, npc.position.Y), npc.width, npc.height, 54, Main.rand.Next(-10, 10), Main.rand.Next(-10, 10), 200, Color.Black, 2f);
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
                dust = Dust.NewDust(new Vector2(X, Y), npc.width, npc.height, 54, npc.velocity.X + Main.rand.Next(-10, 10), npc.velocity.Y + Main.rand.Next(-10, 10), 200, Color.Black, 2f);
                Main.dust[dust].noGravity = true;
                index++;
            }
        }

        public override void DamagePlayer(Player p, int hitDir, ref int damage, ref bool crit, ref float critChance)
        {
            // Each hit on a player adds buff 33 for 3600 ticks.
            p.AddBuff(33, 3600, false);
        }
        public override void PostNPCLoot()
        {
            Main.NewText("Comet Rider has been defeated!", 175, 75, 255, false);
        }
    }
}
