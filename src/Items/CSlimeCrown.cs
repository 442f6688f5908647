/*
 * Summons King Slime: usable only while none is alive; the server or single-player game spawns it
 * 1200 pixels right of and 400 above the player, and each non-server instance plays the use sound.
 */
using TAPI;
using Terraria;

namespace IxriVex.Items
{
    public class CSlimeCrown : ModItem
    {
		public override bool CanUse(Player P)
		{
            if (NPC.AnyNPCs(NPCDef.byName["Vanilla:King Slime"].type) == false) return true; else return false;
		}
        public override bool? UseItem(Player p)
        {
            if (Main.netMode != 1)
            { 
                NPC.NewNPC((int)p.Center.X +1200, (int)p.Center.Y - 400, NPCDef.byName["Vanilla:King Slime"].type, 0);
            }
            if (Main.netMode != 2)
            {
                Main.PlaySound(15, (int)p.Center.X, (int)p.Center.Y, 0);
            }
            return true;
        }
    }
}
