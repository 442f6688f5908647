using Terraria;
using Terraria.ID;
using TAPI;
using Microsoft.Xna.Framework;
using IxriVex.Projectiles;

namespace IxriVex.Items
{
	public class MerrymakingHorn : ModItem
	{
		public override bool CanUse(Player P)
		{
		    // Night only, and unlike the other summoners no message is shown when use is refused.
		    if(Main.dayTime == false)
		        return true;
		    return false; 
        }
		
        public override bool? UseItem(Player p) {
			if(Main.netMode != 1)
			{
				// Fourteen bosses all spawn at one point, 1200 right of and 400 above the player's
				// center, with no check for bosses already alive.
				int i = NPC.NewNPC(((int) p.Center.X) + 1200, (((int) p.Center.Y) - 400), NPCDef.byName["Vanilla:King Slime"].type, 0);
				NPC.NewNPC(((int) p.Center.X) + 1200, (((int) p.Center.Y) - 400), NPCDef.byName["Vanilla:Eye of Cthulhu"].type, 0);
				NPC.NewNPC(((int) p.Center.X) + 1200, (((int) p.Center.Y) - 400), NPCDef.byName["Vanilla:Eater of Worlds Head"].type, 0);
				NPC.NewNPC(((int) p.Center.X) + 1200, (((int) p.Center.Y) - 400), NPCDef.byName["Vanilla:Brain of Cthulhu"].type, 0);
				NPC.NewNPC(((int) p.Center.X) + 1200, (((int) p.Center.Y) - 400), NPCDef.byName["Vanilla:Queen Bee"].type, 0);
				NPC.NewNPC(((int) p.Center.X) + 1200, (((int) p.Center.Y) - 400), NPCDef.byName["Vanilla:Skeletron Head"].type, 0);
				// Retinazer and Spazmatism are separate entries, so both twins are spawned
				// explicitly.
				NPC.NewNPC(((int) p.Center.X) + 1200, (((int) p.Center.Y) - 400), NPCDef.byName["Vanilla:Retinazer"].type, 0);
				NPC.NewNPC(((int) p.Center.X) + 1200, (((int) p.Center.Y) - 400), NPCDef.byName["Vanilla:Spazmatism"].type, 0);
				NPC.NewNPC(((int) p.Center.X) + 1200, (((int) p.Center.Y) - 400), NPCDef.byName["Vanilla:The Destroyer"].type, 0);
				NPC.NewNPC(((int) p.Center.X) + 1200, (((int) p.Center.Y) - 400), NPCDef.byName["Vanilla:Skeletron Prime"].type, 0);
				NPC.NewNPC(((int) p.Center.X) + 1200, (((int) p.Center.Y) - 400), NPCDef.byName["Vanilla:Plantera"].type, 0);
				NPC.NewNPC(((int) p.Center.X) + 1200, (((int) p.Center.Y) - 400), NPCDef.byName["Vanilla:Golem"].type, 0);
				NPC.NewNPC(((int) p.Center.X) + 1200, (((int) p.Center.Y) - 400), NPCDef.byName["Vanilla:Duke Fishron"].type, 0);
				NPC.NewNPC(((int) p.Center.X) + 1200, (((int) p.Center.Y) - 400), NPCDef.byName["Vanilla:Santa-NK1"].type, 0);
				Main.NewText("Let the merrymaking begin.", 249, 249, 9);
			}
			if(Main.netMode != 2)
			{
				// Only dust runs here, no sound; the count is fifteen with velocities of -10 to 9.
				Vector2 vector = p.position - new Vector2(0f, 0f);
				int i = 0;
				while(i < 15)
				{
					int index = Dust.NewDust(vector, p.width, p.height, 67, Main.rand.Next(-10, 10) * 1f, Main.rand.Next(-10, 10) * 1f, 100, Color.White, 3.5f);
					Main.dust[index].noGravity = true;
					i++;
				}
				
			}
			return true;      
        }
		
	}
}
