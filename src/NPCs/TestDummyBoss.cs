using System;
using Microsoft.Xna.Framework;
using Terraria;

using TAPI;

namespace IxriVex.NPCs
{
	public class TestDummyBoss : ModNPC
	{
		public override void HitEffect(int hitDirection, double damage, bool isDead)
		{
			if (Main.netMode != 2)
			{
				for (int k = 0; k < (isDead ? 20 : 5); k++)
				{
					int num6 = Dust.NewDust(this.npc.position, this.npc.width, this.npc.height, 5, this.npc.velocity.X * 0.2f, this.npc.velocity.Y * 0.2f, 100, Color.White, (float)((isDead && k % 2 == 0) ? 3f : 1f));
					if (isDead && k % 2 != 0)
					{
						Main.dust[num6].noGravity = true;
					}
				}
				if (isDead)
				{
					this.npc.soundHit = 0;
					this.npc.soundKilled = 14;
					for (int num10 = 0; num10 < 25; num10++)
					{
						int num11 = Dust.NewDust(new Vector2(this.npc.position.X, this.npc.position.Y), this.npc.width, this.npc.height, 31, 0f, 0f, 100, default(Color), 2f);
						Main.dust[num11].velocity *= 1.4f;
						Main.dust[num11].noLight = true;
						Main.dust[num11].noGravity = true;
					}
					int num12 = Gore.NewGore(new Vector2(this.npc.position.X + (float)(this.npc.width / 2) - 24f, this.npc.position.Y + (float)(this.npc.height / 2) - 24f), default(Vector2), Main.rand.Next(61, 64), 1f);
					Main.gore[num12].scale = 1f;
					Main.gore[num12].velocity.X += 1f;
					Main.gore[num12].velocity.Y += 1f;
					num12 = Gore.NewGore(new Vector2(this.npc.position.X + (float)(this.npc.width / 2) - 24f, this.npc.position.Y + (float)(this.npc.height / 2) - 24f), default(Vector2), Main.rand.Next(61, 64), 1f);
					Main.gore[num12].scale = 1f;
					Main.gore[num12].velocity.X -= 1f;
					Main.gore[num12].velocity.Y += 1f;
					num12 = Gore.NewGore(new Vector2(this.npc.position.X + (float)(this.npc.width / 2) - 24f, this.npc.position.Y + (float)(this.npc.height / 2) - 24f), default(Vector2), Main.rand.Next(61, 64), 1f);
					Main.gore[num12].scale = 1f;
					Main.gore[num12].velocity.X += 1f;
					Main.gore[num12].velocity.Y -= 1f;
					num12 = Gore.NewGore(new Vector2(this.npc.position.X + (float)(this.npc.width / 2) - 24f, this.npc.position.Y + (float)(this.npc.height / 2) - 24f), default(Vector2), Main.rand.Next(61, 64), 1f);
					Main.gore[num12].scale = 1f;
					Main.gore[num12].velocity.X -= 1f;
					Main.gore[num12].velocity.Y -= 1f;
				}
			}
		}
		
		public override void AI()
		{
			if (Main.rand.Next(2) == 0)
			{
				int num379 = Dust.NewDust(new Vector2((float)this.npc.position.X, (float)this.npc.position.Y), this.npc.width, this.npc.height, 6, this.npc.velocity.X, this.npc.velocity.Y, 200, Color.White, 1f);
				Main.dust[num379].noGravity = false;
			}
			if (this.npc.ai[3] >= 31000f)
			{
				if (Collision.CanHit(this.npc.position, this.npc.width, this.npc.height, Main.player[this.npc.target].position, Main.player[this.npc.target].width, Main.player[this.npc.target].height))
				{
					float num495 = 6f;
					int num496 = 60;
					int num497 = ProjDef.byName["Vanilla:Missile"].type;
					Main.PlaySound(2, (int)this.npc.Center.X, (int)this.npc.Center.Y, 20);
					float num498 = (float)Math.Atan2((double)(this.npc.Center.Y - (Main.player[this.npc.target].position.Y + (float)Main.player[this.npc.target].height * 0.5f)), (double)(this.npc.Center.X - (Main.player[this.npc.target].position.X + (float)Main.player[this.npc.target].width * 0.5f)));
					if (Main.netMode != 1)
					{
						int num499 = Projectile.NewProjectile(this.npc.Center.X, this.npc.Center.Y, (float)(Math.Cos((double)num498) * (double)num495 * -1.0), (float)(Math.Sin((double)num498) * (double)num495 * -1.0), num497, num496, 0f, Main.myPlayer, 0f, 0f);
						Main.projectile[num499].rotation = (float)Math.Atan2((double)(this.npc.Center.Y - (Main.player[this.npc.target].position.Y + (float)Main.player[this.npc.target].height * 0.5f)), (double)(this.npc.Center.X - (Main.player[this.npc.target].position.X + (float)Main.player[this.npc.target].width * 0.5f)));
						Main.projectile[num499].scale = 1f;
						Main.projectile[num499].timeLeft = 1200;
					}
					this.npc.ai[0] = -1 - Main.rand.Next(1);
				}
			}
			if (Main.player[this.npc.target].dead)
			{
				this.npc.velocity.X -= 2.11f;
				if (this.npc.timeLeft > 10)
				{
					this.npc.timeLeft = 10;
					return;
				}
			}
			if (Main.time % 2.0 == 0.0 && Main.netMode == 2 && this.npc.whoAmI < 2000)
			{
				NetMessage.SendData(23, -1, -1, "", this.npc.whoAmI, 0f, 0f, 0f, 0);
			}
		}
		
		public override void PostNPCLoot()
		{
			Main.NewText("Test Dummy has been defeated!", 175, 75, byte.MaxValue, false);
		}
	}
}
