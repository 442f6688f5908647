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
            int num;
            if (Main.netMode != 2)
            {
                for (int i = 0; i < (isDead ? 20 : 5); i++)
                {
                    num = Dust.NewDust(npc.position, npc.width, npc.height, 5, npc.velocity.X * 0.2f, npc.velocity.Y * 0.2f, 100, Color.White, ((isDead && (i % 2 == 0)) ? 3f : 1f));
                    if (isDead && (i % 2 == 0)) Main.dust[num].noGravity = true;
                }
                if (isDead)
                {
                    npc.soundHit = 0;
                    npc.soundKilled = 6;
                    for (int i = 0; i < 25; i++)
                    {
                        num = Dust.NewDust(new Vector2(npc.position.X, npc.position.Y), npc.width, npc.height, 31, 0f, 0f, 100, default(Color), 2f);
                        Main.dust[num].velocity *= 1.4f;
                        Main.dust[num].noLight = true;
                        Main.dust[num].noGravity = true;
                    }

                    // Knight explode gores
                    num = Gore.NewGore(new Vector2(npc.position.X + (npc.width / 2) - 24f, npc.position.Y + (npc.height / 2) - 24f), new Vector2(), Main.rand.Next(61, 64));
                    Main.gore[num].scale = 1f;
                    Main.gore[num].velocity.X = Main.gore[num].velocity.X + 1f;
                    Main.gore[num].velocity.Y = Main.gore[num].velocity.Y + 1f;
                    num = Gore.NewGore(new Vector2(npc.position.X + (npc.width / 2) - 24f, npc.position.Y + (npc.height / 2) - 24f), new Vector2(), Main.rand.Next(61, 64));
                    Main.gore[num].scale = 1f;
                    Main.gore[num].velocity.X = Main.gore[num].velocity.X - 1f;
                    Main.gore[num].velocity.Y = Main.gore[num].velocity.Y + 1f;
                    num = Gore.NewGore(new Vector2(npc.position.X + (npc.width / 2) - 24f, npc.position.Y + (npc.height / 2) - 24f), new Vector2(), Main.rand.Next(61, 64));
                    Main.gore[num].scale = 1f;
                    Main.gore[num].velocity.X = Main.gore[num].velocity.X + 1f;
                    Main.gore[num].velocity.Y = Main.gore[num].velocity.Y - 1f;
                    num = Gore.NewGore(new Vector2(npc.position.X + (npc.width / 2) - 24f, npc.position.Y + (npc.height / 2) - 24f), new Vector2(), Main.rand.Next(61, 64));
                    Main.gore[num].scale = 1f;
                    Main.gore[num].velocity.X = Main.gore[num].velocity.X - 1f;
                    Main.gore[num].velocity.Y = Main.gore[num].velocity.Y - 1f;
                }
            }
        }

        public override void AI()
        {
            if (Main.rand.Next(2) == 0)
            {
                int num = Dust.NewDust(new Vector2(npc.position.X, npc.position.Y), npc.width, npc.height, 5, npc.velocity.X, npc.velocity.Y, 100, Color.Red, 1f);
                Main.dust[num].noGravity = false;
            }
            if (Main.rand.Next(20) == 1)
            {


                var speed = 8f;
                var vector = new Vector2(npc.position.X + (npc.width * 0.5f), npc.position.Y + npc.height / 2);
                var val2 = Main.player[npc.target].position.X + (Main.player[npc.target].width * 0.5f) - vector.X + Main.rand.Next(-20, 21);
                var val3 = Main.player[npc.target].position.Y + (Main.player[npc.target].height * 0.5f) - vector.Y + Main.rand.Next(-20, 21);
                if (val2 < 0f && npc.velocity.X < 0f || val2 > 0f && npc.velocity.X > 0f)
                {
                    Main.PlaySound(2, (int)npc.position.X, (int)npc.position.Y, 5);
                    var val4 = (float)Math.Sqrt((val2 * val2) + (val3 * val3));
                    val4 = speed / val4;
                    val2 *= val4;
                    val3 *= val4;

                    var dmg = 160;
                    var type = ProjDef.byName["IxriVex:CCrimsonStabGud"].type;
                    if (Main.netMode != 1)
                    {
                        var proj = Projectile.NewProjectile(vector.X, vector.Y, val2, val3, type, dmg, 0f, Main.myPlayer);
                        Main.projectile[proj].timeLeft = 30;
                    }
                }

                npc.netUpdate = true;
            }
            if (Main.player[npc.target].dead)
                {
                    npc.velocity.X = npc.velocity.X - -2.11f;
                    if (npc.timeLeft > 10)
                    {
                        npc.timeLeft = 10;
                        return;
                    }
                }
            if ((Main.time % 2.0) == 0.0 && Main.netMode == 2 && npc.whoAmI < 2000)
            {
                NetMessage.SendData(23, -1, -1, "", npc.whoAmI, 0f, 0f, 0f, 0);
            }
            var vector3 = new Vector2(Main.player[npc.target].position.X + Main.rand.Next(-150, 150), Main.player[npc.target].position.Y + Main.rand.Next(-150, 150));
            if (vector3.X < 0.0)
            {
                vector3.X = 0f;
            }
            if (vector3.X > Main.maxTilesX * 16)
            {
                vector3.X = Main.maxTilesX * 16;
            }
            if (vector3.Y < 0.0)
            {
                vector3.Y = 0f;
            }
            if (vector3.Y > Main.maxTilesY * 16)
            {
                vector3.Y = Main.maxTilesY * 16;
            }

            if (TileDef.solid[Main.tile[(int)(vector3.X / 16f), (int)((vector3.Y + npc.width) / 16f)].type] || TileDef.solid[Main.tile[(int)((vector3.X / 16f) + 16f), (int)((vector3.Y + npc.width) / 16f)].type] || Main.rand.Next(5) != 0)
            {
                return;
            }
            Teleport(vector3.X, vector3.Y);
        }

        public void Teleport(float X, float Y)
        {
            var num = 0;
            int num2 = 0;
            while (num2 < 20)
            {
                num = Dust.NewDust(new Vector2(npc.position.X, npc.position.Y), npc.width, npc.height, 5, Main.rand.Next(-10, 10), Main.rand.Next(-10, 10), 100, Color.Red, 2f);
                Main.dust[num].noGravity = true;
                num2++;
            }
            npc.position.X = X;
            npc.position.Y = Y;
            npc.velocity.X = 0f;
            npc.velocity.Y = 0f;
            num2 = 0;
            while (num2 < 20)
            {
                num = Dust.NewDust(new Vector2(X, Y), npc.width, npc.height, 5, npc.velocity.X + Main.rand.Next(-10, 10), npc.velocity.Y + Main.rand.Next(-10, 10), 100, Color.Red, 2f);
                Main.dust[num].noGravity = true;
                num2++;
            }
        }
    }
}
