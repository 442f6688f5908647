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
            this.npc.netUpdate = false;

            npc.ai[1]++;

            if (npc.ai[1] >= 10f && Main.netMode != 1)
            {
                int num1 = NPC.NewNPC((int) npc.position.X + npc.width / 2, (int) npc.position.Y + npc.height / 2, "Vanilla:Armored Skeleton", 0);
                npc.ai[1] = 20 - Main.rand.Next(400);

                if (Main.netMode == 2 && num1 < 200)
                    NetMessage.SendData(23, -1, -1, "", num1);
            }

            if (Main.rand.Next(140) == 1)
            {
                float num2 = 8f;
                Vector2 center4 = new Vector2(npc.position.X + npc.width * 0.5f, npc.position.Y + npc.height / 2);

                float num3 = (Main.player[npc.target].position.X + Main.player[npc.target].width * 0.5f +
                            Main.rand.Next(-20, 21)) - center4.X;
                float num4 = (Main.player[npc.target].position.Y + Main.player[npc.target].height * 0.5f +
                            Main.rand.Next(-20, 21)) - center4.Y;

                if (
                    (num3 < 0.0 && npc.velocity.X < 0.0) || (num3 > 0.0 && npc.velocity.X > 0.0))
                {
                    Main.PlaySound(0, (int) npc.position.X, (int) npc.position.Y, 5);
                    float num5 = (float)Math.Sqrt((num3 * num3 + num4 * num4));
                    float num6 = num2 / num5;
                    num3 *= num6;
                    num4 *= num6;
                    int damage = 100;
                    int type = ProjDef.byName["IxriVex:NitoMiasmaShockwave"].type;
                    if (Main.netMode != 1)
                    {
                        int num10 = Projectile.NewProjectile(center4.X, center4.Y, num3, num4, type, damage, 0.0f,
                            Main.myPlayer);
                        Main.projectile[num10].scale = 2;
                        Main.projectile[num10].timeLeft = 600;
                    }
                }

                npc.netUpdate = true;
            }

            if (Main.rand.Next(50) == 1)
            {
                float num11 = 8f;
                Vector2 center4 = new Vector2(npc.position.X + npc.width * 0.5f, npc.position.Y + npc.height / 2);

                float num12 = (Main.player[npc.target].position.X + Main.player[npc.target].width * 0.5f +
                            Main.rand.Next(-20, 21)) - center4.X;
                float num13 = (Main.player[npc.target].position.Y + Main.player[npc.target].height * 0.5f +
                            Main.rand.Next(-20, 21)) - center4.Y;

                if (
                    (num12 < 0.0 && npc.velocity.X < 0.0) || (num12 > 0.0 && npc.velocity.X > 0.0))
                {
                    Main.PlaySound(2, (int) npc.position.X, (int) npc.position.Y, 5);
                    float num14 = (float)Math.Sqrt((num12 * num12 + num13 * num13));
                    float num15 = num11 / num14;
                    num12 *= num15;
                    num13 *= num15;
                    int damage = 60;
                    int type = ProjDef.byName["Vanilla:Lost Soul"].type;
                    if (Main.netMode != 1)
                    {
                        int num20 = Projectile.NewProjectile(center4.X, center4.Y, num12, num13, type, damage, 0.0f,
                            Main.myPlayer);
                        Main.projectile[num20].timeLeft = 1000;
                    }
                }

                npc.netUpdate = true;
            }


            int num17 = Dust.NewDust(new Vector2(npc.position.X, npc.position.Y), npc.width, npc.height, 26,
                (Main.rand.Next(-5, 5)), (Main.rand.Next(-5, 5)), 50, Color.White, 2.1f);
            Main.dust[num17].noGravity = true;

            if (Main.player[npc.target].dead)
            {
                npc.velocity.Y -= 2.11f;

                if (npc.timeLeft > 10)
                {
                    npc.timeLeft = 10;
                    return;
                }
            }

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

        public void Teleport(float X, float Y)
        {
            int num32;
            int index = 0;
            while (index < 20)
            {
                num32 = Dust.NewDust(new Vector2(npc.position.X, npc.position.Y), npc.width, npc.height, 54,
                    Main.rand.Next(-10, 10), Main.rand.Next(-10, 10), 200, Color.Black, 2.0f);
                Main.dust[num32].noGravity = true;

                ++index;
            }
            npc.position.X = X;
            npc.position.Y = Y;
            npc.velocity.X = 0.0f;
            npc.velocity.Y = 0.0f;
            index = 0;
            while (index < 20)
            {
                num32 = Dust.NewDust(new Vector2(X, Y), npc.width, npc.height, 54,
                    npc.velocity.X + Main.rand.Next(-10, 10), npc.velocity.Y + Main.rand.Next(-10, 10), 200,
                    Color.Black, 2.0f);
                Main.dust[num32].noGravity = true;

                ++index;
            }
        }

        public override void HitEffect(int hitDirection, double damage, bool isDead)
        {
            int num30;
            if (Main.netMode != 2)
            {
                for (int num29 = 0; num29 < (isDead ? 20 : 5); ++num29)
                {
                    num30 = Dust.NewDust(npc.position, npc.width, npc.height, 5,
                        npc.velocity.X*0.2f, npc.velocity.Y*0.2f, 100, Color.White, isDead && (num29%2 == 0) ? 3f : 1f);
                    if (isDead && num29 % 2 == 0)
                    {
                        Main.dust[num30].noGravity = true;
                    }
                }
            }

            if (Main.netMode != 2 && isDead)
            {
                npc.soundHit = 0;
                npc.soundKilled = 0;
                for (int index = 0; index < 25; ++index)
                {
                    num30 = Dust.NewDust(new Vector2(npc.position.X, npc.position.Y), npc.width, npc.height, 31, 0.0f,
                        0.0f, 100, new Color(), 2.0f);
                    Main.dust[num30].velocity *= 1.4f;
                    Main.dust[num30].noLight = true;
                    Main.dust[num30].noGravity = true;
                }

                int num31 = Gore.NewGore(new Vector2(npc.position.X + npc.width/2 - 24.0f,
                    npc.position.Y + npc.height/2 - 24.0f), new Vector2(), Main.rand.Next(61, 64), 1.0f);
                Main.gore[num31].scale = 1f;
                Main.gore[num31].velocity.X += 1f;
                Main.gore[num31].velocity.Y += 1f;

                num31 = Gore.NewGore(new Vector2(npc.position.X + npc.width/2 - 24.0f,
                    npc.position.Y + npc.height/2 - 24.0f), new Vector2(), Main.rand.Next(61, 64), 1.0f);
                Main.gore[num31].scale = 1f;
                Main.gore[num31].velocity.X -= 1f;
                Main.gore[num31].velocity.Y += 1f;

                num31 = Gore.NewGore(new Vector2(npc.position.X + npc.width/2 - 24.0f,
                    npc.position.Y + npc.height/2 - 24.0f), new Vector2(), Main.rand.Next(61, 64), 1.0f);
                Main.gore[num31].scale = 1f;
                Main.gore[num31].velocity.X += 1f;
                Main.gore[num31].velocity.Y -= 1f;

                num31 = Gore.NewGore(new Vector2(npc.position.X + npc.width/2 - 24.0f,
                    npc.position.Y + npc.height/2 - 24.0f), new Vector2(), Main.rand.Next(61, 64), 1.0f);
                Main.gore[num31].scale = 1f;
                Main.gore[num31].velocity.X -= 1f;
                Main.gore[num31].velocity.Y -= 1f;
            }
        }

        public override void PostNPCLoot()
        {
            Main.NewText("Gravelord Nito has been defeated.",
                175, 75, 255);
        }
    }
}
