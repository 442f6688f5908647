/*
 * Summons Wimpy the Scarecrow on the surface if it is not already present, with a message and
 * sound but no dust.
 */
using Terraria;
using Terraria.ID;
using TAPI;
using Microsoft.Xna.Framework;
using IxriVex.Projectiles;

namespace IxriVex.Items
{
	public class StrandsofHay : ModItem
	{
		/// <summary>
		/// Refuses silently while the boss exists; off the surface a red message explains the
		/// refusal.
		/// </summary>
		public override bool CanUse(Player P)
		{
			if (NPC.AnyNPCs(NPCDef.byName["IxriVex:WimpytheScarecrowBoss"].type))
			{
				return false; 
			}
			if(Biome.Biomes["Surface"].Check(P) == true)
		        return true;
            Main.NewText("Item can only be used in the surface.", 255, 0, 0);
		    return false; 
        }
		
        public override bool? UseItem(Player p) {
			// Only single-player or the server spawns the NPC.
			if(Main.netMode != 1)
			{
				// Spawned 1200 pixels right and 400 pixels above the player's center.
				int i = NPC.NewNPC(((int) p.Center.X) + 1200, (((int) p.Center.Y) - 400), NPCDef.byName["IxriVex:WimpytheScarecrowBoss"].type, 0);
				Main.NewText("Wimpy the Scarecrow has awoken!", 175, 75, 255);
			}
			// Only the sound plays locally; this item spawns no dust.
			if(Main.netMode != 2)
			{
				Main.PlaySound(15, (int) p.Center.X, (int) p.Center.Y, 0);
			}
			return true;      
        }
		
	}
}
