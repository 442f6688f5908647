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
            int num;
            if (Main.netMode != 2)
            {
                for (int i = 0; i < (isDead ? 20 : 5); i++)
                {
                    num = Dust.NewDust(npc.position, npc.width, npc.height, 57, npc.velocity.X * 0.2f, npc.velocity.Y * 0.2f, 100, Color.White, ((isDead && (i % 2 == 0)) ? 3f : 1f));
                    if (isDead && (i % 2 == 0)) Main.dust[num].noGravity = true;
                }
                if (isDead)
                {
                    for (int i = 0; i < 25; i++)
                    {
                        num = Dust.NewDust(new Vector2(npc.position.X, npc.position.Y), npc.width, npc.height, 57, 0f, 0f, 100, default(Color), 2f);
                        Main.dust[num].velocity *= 1.4f;
                        Main.dust[num].noLight = true;
                        Main.dust[num].noGravity = true;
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


                var num1 = 8f;
                var vector2 = new Vector2(npc.position.X + (npc.width * 0.5f), npc.position.Y + npc.height / 2);
                var num2 = Main.player[npc.target].position.X + (Main.player[npc.target].width * 0.5f) - vector2.X + Main.rand.Next(-20, 21);
                var num3 = Main.player[npc.target].position.Y + (Main.player[npc.target].height * 0.5f) - vector2.Y + Main.rand.Next(-20, 21);
                if (num2 < 0f && npc.velocity.X < 0.0 || num2 > 0.0 && npc.velocity.X > 0.0)
                {
                    Main.PlaySound(2, (int)npc.position.X, (int)npc.position.Y, 5);
                    var num4 = (float)Math.Sqrt(num2 * num2 + num3 * num3);
                    num4 = num1 / num4;
                    num2 *= num4;
                    num3 *= num4;

                    var num5 = 80;
                    var type = ProjDef.byName["IxriVex:AngryPixieC"].type;
                    if (Main.netMode != 1)
                    {
                        var p = Projectile.NewProjectile(vector2.X, vector2.Y, num2, num3, type, num5, 0f, Main.myPlayer);
                        Main.projectile[p].timeLeft = 480;
                    }
                }

                npc.netUpdate = true;
            }
            if (Main.rand.Next(2) == 0)
            {
                var sparkle = Dust.NewDust(new Vector2(npc.position.X, npc.position.Y), npc.width, npc.height, 57, npc.velocity.X, npc.velocity.Y, 200, Color.White, 1f);
                Main.dust[sparkle].noGravity = false;
            }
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
