/*
 * Governs a hardmode enemy that spawns only while it rains in the desert, never while another one
 * of its kind exists, and that sometimes afflicts the player it hits. Each AI update leaves a
 * trail of dust. Once its target is dead, it gains rightward speed and its timeLeft is capped at
 * 10.
 */
using TAPI;
using Terraria;
using Microsoft.Xna.Framework;

namespace IxriVex.NPCs
{
	public class RougeAntlionCharger : ModNPC
	{
		public override bool CanSpawn (int x, int y, int type, Player player)
		{
			// Spawning is ruled out during pumpkinMoon and snowMoon, when player.townNPCs is above
			// zero, and in the dungeon, ocean or meteor zones.
			if( !Terraria.Main.pumpkinMoon && !Terraria.Main.snowMoon && !( player.townNPCs > 0)
				&& !player.zone["Dungeon" ] && !player.zone["Ocean" ]
				&& !player.zone["Meteor" ] )
			{
				//try to stop multiples from spawning
				if ( NPC.AnyNPCs ("IxriVex:RougeAntlionCharger") ) {
					return false;
				}
				
				// After those filters, it still needs rain, hardmode and the desert zone, and then
				// only 1 roll in 8 (12.5%) succeeds.
				if ((Terraria.Main.raining && Terraria.Main.hardMode && player.zone["Desert"]) && Terraria.Main.rand.Next(8) == 0)//reduces rain spawn rate
				{
					return true;
				}
			}
			
			return false;
		}

		public override void HitEffect(int hitDirection, double damage, bool isDead)
		{
			// A hit makes 5 dust; a death makes 20, and the 10 with an even index are drawn twice
			// as large and ignore gravity.
			if(Main.netMode != 2) {//if this is a client
				for (int i = 0; i < (isDead ? 20 : 5); i++) {
					int dust = Dust.NewDust(npc.position, npc.width, npc.height, 5, npc.velocity.X * 0.2f, npc.velocity.Y * 0.2f, 100, default(Microsoft.Xna.Framework.Color), (isDead && i % 2 == 0) ? 2.0f : 1.0f);
					if (isDead && i % 2 == 0) {
						Main.dust[dust].noGravity = true;
					}
				}
				// A death adds 25 more dust with their velocity scaled by 1.4, no light and no
				// gravity, followed by the four gore pieces.
				if (isDead) {
					for (int i = 0; i < 25; i++) {
						int dust = Dust.NewDust(new Vector2(npc.position.X, npc.position.Y), npc.width, npc.height, 5, 0.0f, 0.0f, 100, default(Microsoft.Xna.Framework.Color), 2.0f);
						Main.dust[dust].velocity *= 1.4f;
						Main.dust[dust].noLight = true;
						Main.dust[dust].noGravity = true;
					}
					Gore.NewGore(npc.position, npc.velocity, GoreDef.gores["IxriVex:RougeAntlionCharger1"], 1.0f);
					Gore.NewGore(npc.position, npc.velocity, GoreDef.gores["IxriVex:RougeAntlionCharger2"], 1.0f);
					Gore.NewGore(npc.position, npc.velocity, GoreDef.gores["IxriVex:RougeAntlionCharger3"], 1.0f);
					Gore.NewGore(npc.position, npc.velocity, GoreDef.gores["IxriVex:RougeAntlionCharger4"], 1.0f);
				}
			}
		}
		
		public override void DamagePlayer(Player p, int hitDir, ref int damage, ref bool crit, ref float critChance)
		{
			// Each hit has a 1-in-4 chance to add buff 32 for 1800 ticks.
			if (Main.rand.Next(4) == 0)
			{
				p.AddBuff(32, 1800, false);
			}
		}
		
		public override void AI()
		{
			int dust = Dust.NewDust(new Vector2(npc.position.X, npc.position.Y), npc.width, npc.height, 10, (float)Main.rand.Next(-5, 5), (float)Main.rand.Next(-5, 5), 50, default(Microsoft.Xna.Framework.Color), 0.7f);
			Main.dust[dust].noGravity = true;
			if (Main.player[npc.target].dead)
			{
				// Subtracting -0.05 adds 0.05 to velocity.X on every update while the target is
				// dead, so 20 updates add 1.0.
				npc.velocity.X = npc.velocity.X - -0.05f;//go faster really slowly
				if (npc.timeLeft > 10)
				{
					npc.timeLeft = 10;
				}
			}
		}
	}
}
