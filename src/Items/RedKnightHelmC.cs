/*
 * Summons the Crimson Knight boss if none is alive, announcing arrival and showing sound and dust
 * locally.
 */
using Terraria;
using Terraria.ID;
using TAPI;
using Microsoft.Xna.Framework;
using IxriVex.Projectiles;

namespace IxriVex.Items
{
	public class RedKnightHelmC : ModItem
	{
		/// <summary>
		/// The only restriction is that no Crimson Knight boss already exists; there is no biome or
		/// time check.
		/// </summary>
		public override bool CanUse(Player P)
		{
			if (NPC.AnyNPCs(NPCDef.byName["IxriVex:TheCrimsonKnightBoss"].type))
			{
				return false; 
			}
			return true;  
        }
		
        public override bool? UseItem(Player p) {
			// Spawning happens only where netMode is not 1, meaning single-player or the server.
			if(Main.netMode != 1)
			{
				// Spawned 1200 pixels to the right and 400 pixels above the player's center.
				int i = NPC.NewNPC(((int) p.Center.X) + 1200, (((int) p.Center.Y) - 400), NPCDef.byName["IxriVex:TheCrimsonKnightBoss"].type, 0);
				Main.NewText("Crimson Knight has arrived!", 175, 75, 255);
			}
			// Uses a different sound than the other summoners; skipped on a dedicated server.
			if(Main.netMode != 2)
			{
				Main.PlaySound(2, (int) p.Center.X, (int) p.Center.Y, 0);
				Vector2 vector = p.position - new Vector2(0f, 0f);
				int i = 0;
				while(i < 15)
				{
					int index = Dust.NewDust(vector, p.width, p.height, 5, Main.rand.Next(-10, 10) * 1f, Main.rand.Next(-10, 10) * 1f, 100, Color.White, 3.5f);
					Main.dust[index].noGravity = true;
					i++;
				}
				
			}
			return true;      
        }
		
	}
}
