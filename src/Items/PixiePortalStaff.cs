/*
 * Spawns the mod's pixie portal NPC just above the user, with a burst of dust.
 */
using TAPI;

using Terraria;
using Microsoft.Xna.Framework;

namespace IxriVex.Items
{
    public class PixiePortalStaff : ModItem
    {
        public override bool? UseItem(Player p)
        {
            // Netmode 1 is a client, so only single player or the server creates the NPC. The
            // server then broadcasts it with message 23.
            if (Main.netMode != 1)
            {
                int npc = NPC.NewNPC((int)p.Center.X - 5, (int)p.Center.Y - 15, NPCDef.byName["IxriVex:CPixiePortal"].type, 0);
                if (Main.netMode == 2)
                    NetMessage.SendData(23, -1, -1, "", npc, 0.0f, 0.0f, 0.0f, 0);
            }
            // Dust is skipped on a dedicated server. Next(-10, 10) gives speeds from -10 to 9.
            if (Main.netMode != 2)
            {
                Vector2 spawnAt = p.position - new Vector2(0, 15);
                for (int index1 = 0; index1 < 15; ++index1)
                {
                    int dust = Dust.NewDust(spawnAt, p.width, p.height, 57, Main.rand.Next(-10, 10) * 1f, Main.rand.Next(-10, 10) * 1f, 100, Color.White, 2.5f);
                    Main.dust[dust].noGravity = true;
                }
            }
            return true;
        }
    }
}
