/*
 * Builds the bone serpent from its head and runs the head's own effects. On the first AI update of
 * each head that is not running on a multiplayer client, it creates 19 body segments and then one
 * tail as a linked chain. Each new segment stores the one ahead of it in ai[1] and the head in
 * ai[2], and the segment ahead stores the new one in ai[0]. The body and tail read ai[1] to face
 * the segment ahead and to die with it.
 */
using TAPI;
using Terraria;
using Microsoft.Xna.Framework;

//head is in change

namespace IxriVex
{
	public class OversizedBoneSerpentHeadBoss : ModNPC
	{
		private bool segmentsSpawned = false;

		public override void AI(){

			if (!segmentsSpawned && Main.netMode != 1) {
				// previous starts as the head, so the first body links straight to the head: that
				// body's ai[1] gets the head's index, and the head's ai[0] gets the body's index.
				int previous = npc.whoAmI;
				for (int segment = 0; segment < 20; segment++) {
					int spawned = 0;
					if (segment >= 0 && segment < 19) {
						//body 1
						spawned = Terraria.NPC.NewNPC((int)npc.position.X + npc.width / 2, (int)npc.position.Y + npc.height / 2, TAPI.NPCDef.byName["IxriVex:OversizedBoneSerpentBody"].type, npc.whoAmI);
						//body 19
					}
					else {
						spawned = Terraria.NPC.NewNPC((int)npc.position.X + npc.width / 2, (int)npc.position.Y + npc.height / 2, TAPI.NPCDef.byName["IxriVex:OversizedBoneSerpentTail"].type, npc.whoAmI);
						//tail, 20
					}
					// Every segment points realLife at the head.
					Main.npc[spawned].realLife = npc.whoAmI;
					Main.npc[spawned].ai[2] = (float)npc.whoAmI;
					Main.npc[spawned].ai[1] = (float)previous;
					Main.npc[previous].ai[0] = (float)spawned;
					NetMessage.SendData(23, -1, -1, "", spawned, 0f, 0f, 0f, 0f);
					previous = spawned;
				}
				// Set only after the whole loop, so the chain is built once per head instance.
				segmentsSpawned = true;
			}
			// the increasing value (20), is the segment amount. you can lower it.
			
			if (Main.player[npc.target].dead && npc.timeLeft > 10) {
				// Once the targeted player is dead, a timeLeft above 10 is cut down to 10.
				npc.timeLeft = 10;
			}
			// Rolls on each update, so dust appears on about half of them.
			if (Terraria.Main.rand.Next(2) == 0) {
				int dust = Terraria.Dust.NewDust(new Vector2((float)npc.position.X, (float)npc.position.Y), npc.width, npc.height, 26, npc.velocity.X, npc.velocity.Y, 100, default(Microsoft.Xna.Framework.Color), 1.4f);
				Terraria.Main.dust[dust].noGravity = false;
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
					Terraria.Gore.NewGore(npc.position, npc.velocity, TAPI.GoreDef.gores["IxriVex:OversizedBoneSerpentHeadGore"], 1.0f);
				}
			}
		}

		public override void PostNPCLoot() {
			Terraria.Main.NewText("Oversized Bone Serpent has been defeated!", (byte)175, (byte)75, (byte)255);
		}
	}
}
