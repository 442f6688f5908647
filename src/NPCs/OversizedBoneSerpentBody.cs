/*
 * Keeps a middle segment of the bone serpent tied to the segment ahead of it, whose NPC index sits
 * in ai[1]. Once that segment is inactive, this one zeroes its life, runs its hit effect and
 * deactivates, so the chain unravels backwards from any break; otherwise it turns its sprite
 * toward that neighbour.
 */
using TAPI;
using Terraria;

//head moves the rest of the body
namespace IxriVex
{
	public class OversizedBoneSerpentBody : ModNPC
	{
		public override void AI()
		{
			if (!Main.npc[(int)npc.ai[1]].active) {
				npc.life = 0;
				npc.HitEffect(0, 10.0);
				npc.active = false;
			}
			if (npc.position.X > Main.npc[(int)npc.ai[1]].position.X) {
				npc.spriteDirection = 1;
			}
			if (npc.position.X < Main.npc[(int)npc.ai[1]].position.X) {
				npc.spriteDirection = -1;
			}
		}

		public override void HitEffect(int hitDirection, double damage, bool isDead)
		{
			if(Main.netMode != 2) {
				// A hit makes 5 dust; a death makes 20, and the 10 with an even index are drawn
				// three times larger and ignore gravity.
				for (int i = 0; i < (isDead ? 20 : 5); i++) {
					int dust = Terraria.Dust.NewDust(npc.position, npc.width, npc.height, 26, npc.velocity.X * 0.2f, npc.velocity.Y * 0.2f, 100, default(Microsoft.Xna.Framework.Color), (isDead && i % 2 == 0) ? 3.0f : 1.0f);
					if (isDead && i % 2 == 0) {
						Terraria.Main.dust[dust].noGravity = true;
					}
				}
				if (isDead) {
					Terraria.Gore.NewGore(npc.position, npc.velocity, TAPI.GoreDef.gores["IxriVex:OversizedBoneSerpentBodyGore"], 1.0f);
				}
			}
		}
	}
}
