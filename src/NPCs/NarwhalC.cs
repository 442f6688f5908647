/*
 * Defines an NPC that can spawn only in hardmode while it rains and the player is in the Ocean
 * zone. It applies a buff on contact and throws dust and named gores. CanSpawn rejects about seven
 * of every eight calls before it checks those conditions. The other overrides follow the same
 * particle, frame and dead-target handling pattern.
 */
using TAPI;
using Terraria;
using Microsoft.Xna.Framework;

namespace IxriVex.NPCs
{
	public class NarwhalC : ModNPC
	{
		public override bool CanSpawn(int x, int y, int type, Player player) {
			// The random gate comes first, so even when rain, hardmode and Ocean all hold, only
			// about 1 call in 8 returns true.
			if (Main.rand.Next(8) != 0) {
				return false;
			}
			
			return Main.raining && Main.hardMode && player.zone["Ocean"];
		}
		public override void HitEffect(int hitDirection, double damage, bool isDead)
		{
			if (Main.netMode != 2)
			{
				for (int i = 0; i < (isDead ? 20 : 5); i++)
				{
					// Dust uses the default color; even-indexed death dust are scale 2 and ignore
					// gravity.
					int dust2 = Dust.NewDust(base.npc.position, base.npc.width, base.npc.height, 5, base.npc.velocity.X * 0.2f, base.npc.velocity.Y * 0.2f, 100, default(Color), ((isDead && i % 2 == 0) ? 2f : 1f));
					if (isDead && i % 2 == 0)
					{
						Main.dust[dust2].noGravity = true;
					}
				}
				if (isDead)
				{

					for (int j = 0; j < 25; j++)
					{
						int dust = Dust.NewDust(new Vector2(base.npc.position.X, base.npc.position.Y), base.npc.width, base.npc.height, 5, 0f, 0f, 100, default(Color), 2f);
						Main.dust[dust].velocity *= 1.4f;
					Main.dust[dust].noLight = true; 
					Main.dust[dust].noGravity = true;
					}
					// Four gores, looked up by key in GoreDef.gores, start at the NPC's top-left
					// position and carry its current velocity.
					Gore.NewGore(base.npc.position, base.npc.velocity, GoreDef.gores["IxriVex:NarwhalGore0"]);
					Gore.NewGore(base.npc.position, base.npc.velocity, GoreDef.gores["IxriVex:NarwhalGore1"]);
					Gore.NewGore(base.npc.position, base.npc.velocity, GoreDef.gores["IxriVex:NarwhalGore2"]);
					Gore.NewGore(base.npc.position, base.npc.velocity, GoreDef.gores["IxriVex:NarwhalGore3"]);
				}
			}
		}
		
		
		public override void SelectFrame(int frameSize) {
			int frameHeight = 1;
			if (!Main.dedServ)
			{
				// frameHeight stays 1 on a dedicated server; otherwise it is sheet height over
				// frame count.
				frameHeight = Main.npcTexture[base.npc.type].Height / Main.npcFrameCount[base.npc.type];
			}
			if (base.npc.position.X < Main.player[base.npc.target].position.X)
			{
				base.npc.spriteDirection = -1;
			}
			else
			{
				base.npc.spriteDirection = 1;
			}
			base.npc.rotation = base.npc.velocity.X * 0.08f;
			base.npc.frameCounter += 1.0;
			if (base.npc.frameCounter >= 4.0)
			{
				base.npc.frame.Y += frameHeight;
				base.npc.frameCounter = 0.0;
			}
			if (base.npc.frame.Y >= frameHeight * Main.npcFrameCount[base.npc.type])
			{
				base.npc.frame.Y = 0;
			}
		}
		public override void DamagePlayer(Player p, int hitDir, ref int damage, ref bool crit, ref float critChance) {
			// Each contact hit applies buff 31 for 180 ticks, which is 3 seconds at 60 ticks per
			// second.
			p.AddBuff(31, 180, false);
		}
		public override void AI()
		{
					// A small scale-0.8 gravity-free dust every tick.
					int dust = Dust.NewDust(new Vector2(base.npc.position.X, base.npc.position.Y), base.npc.width, base.npc.height, 80, Main.rand.Next(-5, 5), Main.rand.Next(-5, 5), 50, default(Color), 0.80f);
					Main.dust[dust].noGravity = true;
			if (Main.player[base.npc.target].dead)
			{
				// Adds 0.05 to Y velocity per tick while the target is dead, so after 20 ticks it
				// has grown by 1.
				base.npc.velocity.Y -= -0.05f;
				if (base.npc.timeLeft > 10) 					base.npc.timeLeft = 10;
			}
		}
		
	}
}
