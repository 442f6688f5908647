/*
 * Summons the Wall of Flesh while in the Hell biome if one is not already present, with message,
 * sound and dust.
 */
using Terraria;
using Terraria.ID;
using TAPI;
using Microsoft.Xna.Framework;
using IxriVex.Projectiles;

namespace IxriVex.Items
{
	public class SacrificialMeatCake : ModItem
	{
		/// <summary>
		/// Both failing cases return false without any message, so use silently fails outside Hell
		/// or while a Wall of Flesh exists.
		/// </summary>
		public override bool CanUse(Player P)
		{
			if (NPC.AnyNPCs(NPCDef.byName["Vanilla:Wall of Flesh"].type))
			{
				return false; 
			}
			if(Biome.Biomes["Hell"].Check(P) == true)
		        return true;
		    return false; 
        }
		
        public override bool? UseItem(Player p) {
			// Only single-player or the server creates the NPC.
			if(Main.netMode != 1)
			{
				// Placed 1400 pixels to the right at the player's own height, with no vertical
				// offset, unlike the other summoners.
				int i = NPC.NewNPC(((int) p.Center.X) + 1400, ((int) p.Center.Y), NPCDef.byName["Vanilla:Wall of Flesh"].type, 0);
				Main.NewText("Wall of Flesh has awoken!", 175, 75, 255);
			}
			// Sound and fifteen dust particles everywhere except a dedicated server.
			if(Main.netMode != 2)
			{
				Main.PlaySound(15, (int) p.Center.X, (int) p.Center.Y, 0);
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
