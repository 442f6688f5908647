/*
 * Ends the bone serpent chain. Like a body segment, it reads the segment ahead from ai[1], dies
 * when that segment is gone and turns to face it. It also sheds dust and keeps launching vanilla
 * Bone Serpent Heads upward on a random timer.
 */
using TAPI;
using Terraria;
using Microsoft.Xna.Framework;

namespace IxriVex
{
	public class OversizedBoneSerpentTail : ModNPC
	{
		public override void AI()
		{
			if (!Main.npc[(int)npc.ai[1]].active) {
				npc.life = 0;
				npc.HitEffect(0, 10.0);
				npc.active = false;
				// Returning here means an inactive tail makes no dust and spawns nothing.
				return;
			}
			if (npc.position.X > Main.npc[(int)npc.ai[1]].position.X) {
				npc.spriteDirection = 1;
			}
			if (npc.position.X < Main.npc[(int)npc.ai[1]].position.X) {
				npc.spriteDirection = -1;
			}
			if (Terraria.Main.rand.Next(2) == 0) {
				int dust = Terraria.Dust.NewDust(new Vector2((float)npc.position.X, (float)npc.position.Y), npc.width, npc.height, 26, npc.velocity.X, npc.velocity.Y, 100, default(Microsoft.Xna.Framework.Color), 0.9f);
				Terraria.Main.dust[dust].noGravity = false;
			}
			// ai[0] counts updates. At 10 or more, a non-client spawns a head and resets the
			// counter to 10 minus a roll of 0 to 69. A roll of 40 gives -30, which reaches 10
			// after 40 updates; a roll of 0 gives 10, which spawns again on the next update.
			npc.ai[0] += 1f;
			if (npc.ai[0] >= 10f && Main.netMode != 1) {
				int spawned = Terraria.NPC.NewNPC((int)npc.Center.X, (int)npc.Center.Y, "Vanilla:Bone Serpent Head", 0);
				Terraria.Main.npc[spawned].velocity.Y = -8f;
				// Next(-10, 10) yields -10 to 9, so the sideways speed runs from -1.0 to 0.9.
				Terraria.Main.npc[spawned].velocity.X = Terraria.Main.rand.Next(-10, 10) / 10f;
				npc.ai [0] = 10-Terraria.Main.rand.Next (70);
			}
		}

		public override void HitEffect(int hitDirection, double damage, bool isDead)
		{
			if(Main.netMode != 2) {
				for (int i = 0; i < (isDead ? 20 : 5); i++) {
					int dust = Terraria.Dust.NewDust(npc.position, npc.width, npc.height, 26, npc.velocity.X * 0.2f, npc.velocity.Y * 0.2f, 100, default(Microsoft.Xna.Framework.Color), (isDead && i % 2 == 0) ? 3.0f : 1.0f);
					if (isDead && i % 2 == 0) {
						Terraria.Main.dust[dust].noGravity = true;
					}
				}
				if (isDead) {
					Terraria.Gore.NewGore(npc.position, npc.velocity, TAPI.GoreDef.gores["IxriVex:OversizedBoneSerpentTailGore"], 1.0f);
				}
			}
		}
	}
}
