/*
 * A talking NPC that sheds dust each tick and when hit, and picks a random name and chat line from
 * fixed sets. After its loot drops on death, it prints a message and spawns the NPC registered as
 * IxriVex:EATEROFWORLDSHeadBoss where it stood.
 */
using System.Runtime.CompilerServices;
using TAPI;
using Terraria;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace IxriVex.NPCs
{
	public class HeadofEaterofWorld : ModNPC
	{
		public override void AI()
		{
            // Each tick has a 1 in 2 chance of one dust particle that starts with the NPC's full
            // velocity, with gravity left on.
            if (Main.rand.Next(2) == 0)
            {
                int dust = Dust.NewDust(new Vector2((float)npc.position.X, (float)npc.position.Y), npc.width, npc.height, 18, npc.velocity.X, npc.velocity.Y, 100, new Color(), 1.8f);
                Main.dust[dust].noGravity = false;
            }
        }
		public override string SetName()
		{
			string name = "";
			// Next(8) returns 0 to 7, and 7 reaches the default "Devourer", so each of the eight
			// names has a 1 in 8 chance.
			switch (Main.rand.Next(8))
			{
				case 0: name = "Bob"; break;
				case 1: name = "Pedro"; break;
				case 2: name = "Jekyll"; break;
				case 3: name = "Vermis"; break;
				case 4: name = "Vox Madamme"; break;
				case 5: name = "Mom"; break;
				case 6: name = "Hungry"; break;
				default: name = "Devourer"; break;
			}
			return name;
		}

		public override string SetChat()
		{
			string chat = "";
			// Next(10) returns 0 to 9 and every value has a case, so chat is never left empty.
			switch (Main.rand.Next(10))
			{
				case 0: chat = "This is... awkward."; break;
				case 1: chat = "What are waiting for!? Finish me!"; break;
				case 2: chat = "Are you mocking me!?"; break;
				case 3: chat = "See that stick over there? Come poke me with it. It'll be fun..."; break;
				case 4: chat = "Reduce me into a burning pile of ashes."; break;
				case 5: chat = "Do I... fade into existence now?"; break;
				case 6: chat = "My life a fading... my memories blur. Do remind me, what I'm doing here again."; break;
				case 7: chat = "And thus I leave this world... with a bitter aftertaste of humanity."; break;
				case 8: chat = "Bud-Buddy, is that you?"; break;
				case 9: chat = "!!!"; break;
			}
			return chat;
		}

		public override void HitEffect(int hitDirection, double damage, bool isDead)
		{
			if (Main.netMode != 2)
			{
				// A hit spawns 5 particles, or 20 on death, where every even k (10 of them) gets
				// scale 3 and no gravity. The rest use scale 2.
				for (int k = 0; k < ((isDead) ? 20 : 5); k++)
				{
					int dust = Dust.NewDust(npc.position, npc.width, npc.height, 18, npc.velocity.X * 0.2f, npc.velocity.Y * 0.2f, 100, new Color(), (isDead && k % 2 == 0) ? 3f : 2f);
					if (isDead && k % 2 == 0)
						Main.dust[dust].noGravity = true;
				}
			}
		}

		public override void PostNPCLoot()
		{
			// The message prints before the boss spawns, in the colour given by RGB 249, 249, 9.
			// The boss appears at this NPC's top-left position, not its centre.
			Main.NewText("It's not too late to quit your game now.", 249, 249, 9, false);
			NPC.NewNPC((int)npc.position.X, (int)npc.position.Y, "IxriVex:EATEROFWORLDSHeadBoss", 0);
		}
	}
}
