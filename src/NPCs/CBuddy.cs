/*
 * Defines a town NPC that sells mod items from two stock lists, talks with lines that depend on
 * world progress, and sprays dust and gore when hit or killed. The "Shop" and "Fight" chat buttons
 * set currentShop to 0 or 1 before the shop opens. SetupShop reads that field to choose which list
 * to fill, so the button handler has to run before the shop is built. Both stock and dialogue grow
 * with boss kills, hard mode, blood moons and eclipses. It may move in only while the local player
 * carries a particular mod item.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using TAPI;
using Terraria;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace IxriVex.NPCs
{
	public class CBuddy : ModNPC
	{
		public override void HitEffect(int hitDirection, double damage, bool isDead)
		{
			// Every effect here is visual, so the whole body is skipped when netMode is 2, the
			// dedicated server.
			if (Main.netMode != 2)
			{
				// A hit spawns 5 particles and a killing blow spawns 20. On death each even k (0,
				// 2, ..., 18, so 10 of the 20) gets scale 3 and no gravity, and the rest keep
				// scale 1. Each particle starts with a fifth of the NPC's velocity.
				for (int k = 0; k < ((isDead) ? 20 : 5); k++)
				{
					int dust = Dust.NewDust(npc.position, npc.width, npc.height, 5, npc.velocity.X * 0.2f, npc.velocity.Y * 0.2f, 100, Color.White, (isDead && k % 2 == 0) ? 3f : 1f);
					if (isDead && k % 2 == 0)
						Main.dust[dust].noGravity = true;
				}
				if (isDead)
				{
					npc.soundHit = 0;
					npc.soundKilled = 0;
					// The death burst adds 25 particles of a second dust type at scale 2. Each has
					// its velocity raised by 40 percent and its light and gravity turned off.
					for (int k = 0; k < 25; k++)
					{
						int dust = Dust.NewDust(new Vector2(npc.position.X, npc.position.Y), npc.width, npc.height, 31, 0f, 0f, 100, default(Color), 2f);
						Main.dust[dust].velocity *= 1.4f;
						Main.dust[dust].noLight = true;
						Main.dust[dust].noGravity = true;
					}
					// Four gores spawn at the same point, 24 pixels up and left of the NPC's
					// centre. Each gets a random type of 61, 62 or 63, since the upper bound of
					// Next is exclusive. Their velocities are nudged by (+1,+1), (-1,+1), (+1,-1)
					// and (-1,-1) in turn, so the pieces fly off in four diagonal directions.
					int gore = Gore.NewGore(new Vector2(npc.position.X + (float)(npc.width / 2) - 24f, npc.position.Y + (float)(npc.height / 2) - 24f), default(Vector2), Main.rand.Next(61, 64), 1f);
					Main.gore[gore].scale = 1f;
					Main.gore[gore].velocity.X = Main.gore[gore].velocity.X + 1f;
					Main.gore[gore].velocity.Y = Main.gore[gore].velocity.Y + 1f;
					gore = Gore.NewGore(new Vector2(npc.position.X + (float)(npc.width / 2) - 24f, npc.position.Y + (float)(npc.height / 2) - 24f), default(Vector2), Main.rand.Next(61, 64), 1f);
					Main.gore[gore].scale = 1f;
					Main.gore[gore].velocity.X = Main.gore[gore].velocity.X - 1f;
					Main.gore[gore].velocity.Y = Main.gore[gore].velocity.Y + 1f;
					gore = Gore.NewGore(new Vector2(npc.position.X + (float)(npc.width / 2) - 24f, npc.position.Y + (float)(npc.height / 2) - 24f), default(Vector2), Main.rand.Next(61, 64), 1f);
					Main.gore[gore].scale = 1f;
					Main.gore[gore].velocity.X = Main.gore[gore].velocity.X + 1f;
					Main.gore[gore].velocity.Y = Main.gore[gore].velocity.Y - 1f;
					gore = Gore.NewGore(new Vector2(npc.position.X + (float)(npc.width / 2) - 24f, npc.position.Y + (float)(npc.height / 2) - 24f), default(Vector2), Main.rand.Next(61, 64), 1f);
					Main.gore[gore].scale = 1f;
					Main.gore[gore].velocity.X = Main.gore[gore].velocity.X - 1f;
					Main.gore[gore].velocity.Y = Main.gore[gore].velocity.Y - 1f;
				}
			}
		}
		public override string SetName()
		{
			string text = "";
			// Next(15) returns 0 to 14. Cases 0 to 13 name the NPC directly and 14 falls to the
			// default "Buddy", so each of the 15 names has a 1 in 15 chance.
			switch (Main.rand.Next(15))
			{
				case 0: text = "Benette"; break;
				case 1: text = "Crypt"; break;
				case 2: text = "Creep"; break;
				case 3: text = "Eleanor"; break;
				case 4: text = "Feanor"; break;
				case 5: text = "Kaiser Ludwig"; break;
				case 6: text = "Alice"; break;
				case 7: text = "Y Omi"; break;
				case 8: text = "Yew"; break;
				case 9: text = "Ziggy"; break;
				case 10: text = "Ruined"; break;
				case 11: text = "Hazard"; break;
				case 12: text = "Sun Stealer"; break;
				case 13: text = "Jormungand"; break;
				default: text = "Buddy"; break;
			}
			return text;
		}

		public override string SetChat()
		{
			string text = "";
			// The five cases cover every value Next(5) can return, so text is never left empty
			// before the overrides.
			switch (Main.rand.Next(5))
			{
				case 0: text = "Hiya! :D"; break;
				case 1: text = "I'll eat your face off."; break;
				case 2: text = "Wanna go stare at a wall with me?"; break;
				case 3: text = "More weapons to come."; break;
				case 4: text = "Hello there kind gentle folk of the living kind. I er..."; break;
			}
			// Two times in three the chain below may replace the base line. Conditions are tested
			// in order and the first that passes wins. Because && short-circuits, a branch only
			// makes its random roll when its world flag is true. For example, in hard mode with no
			// bosses down, the first hard-mode line has a 1 in 10 chance and the next 1 in 8 of
			// what remains.
			if (Main.rand.Next(3) != 0)
			{
				if (NPC.downedBoss1 && Main.rand.Next(9) == 0)
				{
					text = "Butt buddies for life.";
				}
				else if (NPC.downedBoss2 && Main.rand.Next(9) == 0)
				{
					text = "Every gold earned shall be contributed to the betterment of my stick army.";
				}
				else if (NPC.downedGoblins && Main.rand.Next(8) == 0)
				{
					text = "Tssk tsk. Buyin' n sellin'.";
				}
				else if (NPC.downedQueenBee && Main.rand.Next(8) == 0)
				{
					text = "Check out my weapons, they're a keeper. Ba dum tssh!";
				}
				else if (Main.hardMode && Main.rand.Next(10) == 0)
				{
					text = "Hate, malice, I anticipate them. You however, I did not.";
				}
				else if (Main.hardMode && Main.rand.Next(8) == 0)
				{
					text = "My very existence is highly improbable but you, you are real and alive. Now get out there and get them gold!";
				}
				else if (Main.hardMode && Main.rand.Next(8) == 0)
				{
					text = "Surely, you dope. You have to buy my stuff.";
				}
				else if (NPC.downedMechBoss1 && Main.rand.Next(4) == 1)
				{
					text = "Well, what we will need here is a sword crafted from the foulest abyss, the dysentery.";
				}
				else if (NPC.downedMechBoss2 && Main.rand.Next(4) == 1)
				{
					text = "Why hold it in when you can let it out? Let 'er rip and let fly the dogs of war!";
				}
				else if (NPC.downedMechBoss3 && Main.rand.Next(4) == 1)
				{
					text = "Some of my wares came from very dead orphans. That's right. You got nothing on me.";
				}
				else if (NPC.downedPlantBoss && Main.rand.Next(4) == 1)
				{
					text = "Don't you dare use that discount card on me.";
				}
				else if (NPC.downedGolemBoss && Main.rand.Next(4) == 1)
				{
					text = "There are unimaginable horrors in this world that will break you. Do be safe and take care.";
				}
				else if (Main.bloodMoon && Main.rand.Next(2) == 0)
				{
					text = "Who dat!? Oh. It's just you. I beseech thee dearest not to jump on me like that.";
				}
				else if (Main.bloodMoon && Main.rand.Next(2) == 0)
				{
					text = "In a night like this, I might consider cutting you down in half!";
				}
				else if (Main.bloodMoon && Main.rand.Next(2) == 0)
				{
					text = "Of all the souls roaming this world. What more are you than mere flesh? Begotten lost cause, sullying your chances... BEGONE I'LL SAY! BEGONE!";
				}
				else if (NPC.AnyNPCs("Vanilla:Old Man") && Main.rand.Next(4) == 1)
				{
					text = "Respect the old man. They guard dungeons.";
				}
			}
			return text;
		}
		/// <summary>
		/// Chooses the list SetupShop fills: 0 for the first list, opened by the "Shop" button, and
		/// 1 for the second list, opened by "Fight". It is per-instance state and keeps its last
		/// value until a button changes it.
		/// </summary>
		public byte currentShop = 0;
		public override void SetupShop(Chest chest, ref int index)
		{
			// index is the next free slot in the shop chest. Every SetDefaults call fills
			// chest.item[index] and is followed by index++, so the order of the blocks sets the
			// shop order. The blocks add up: with every condition met, list 0 places 33 items (10
			// + 1 + 12 + 1 + 8 + 1) and list 1 places 16 (2 + 1 + 1 + 3 + 3 + 1 + 5).
			if (this.currentShop == 0)
			{
				chest.item[index].SetDefaults("IxriVex:WoodenTotemC");
				index++;
				chest.item[index].SetDefaults("IxriVex:OnePike");
				index++;
				chest.item[index].SetDefaults("IxriVex:ToyMalletC");
				index++;
				chest.item[index].SetDefaults("IxriVex:Tinkerer'sHammerC");
				index++;
				chest.item[index].SetDefaults("IxriVex:CGlassSword");
				index++;
				chest.item[index].SetDefaults("IxriVex:DoorofPain");
				index++;
				chest.item[index].SetDefaults("IxriVex:GoldenGlockC");
				index++;
				chest.item[index].SetDefaults("IxriVex:ImmolationSwordC");
				index++;
				chest.item[index].SetDefaults("IxriVex:NuclearRodC");
				index++;
				chest.item[index].SetDefaults("IxriVex:RocketBunnyStaff");
				index++;
				if (NPC.downedBoss3)
				{
					chest.item[index].SetDefaults("IxriVex:DiscardedGunC");
					index++;
				}
				if (Main.hardMode)
				{
					chest.item[index].SetDefaults("IxriVex:HuntingCarbineC");
					index++;
					// This is the one entry set by a numeric item type rather than a mod item
					// name.
					chest.item[index].SetDefaults(1309, false);
					index++;
					chest.item[index].SetDefaults("IxriVex:ChoppingAxeC");
					index++;
					chest.item[index].SetDefaults("IxriVex:IronTotemC");
					index++;
					chest.item[index].SetDefaults("IxriVex:DungeonCleaverC");
					index++;
					chest.item[index].SetDefaults("IxriVex:HolySwordExcalibur");
					index++;
					chest.item[index].SetDefaults("IxriVex:TheTaser");
					index++;
					chest.item[index].SetDefaults("IxriVex:GlassCannonC");
					index++;
					chest.item[index].SetDefaults("IxriVex:ChaosStormStaffC");
					index++;
					chest.item[index].SetDefaults("IxriVex:NetofPiranhas");
					index++;
					chest.item[index].SetDefaults("IxriVex:GravityStaffC");
					index++;
					chest.item[index].SetDefaults("IxriVex:VampiricDefenderC");
					index++;
				}
				if (NPC.downedMechBoss1)
				{
					chest.item[index].SetDefaults("IxriVex:TacticalDestroyerBall");
					index++;
				}
				if (NPC.downedPlantBoss)
				{
					chest.item[index].SetDefaults("IxriVex:DecapitationBladeC");
					index++;
					chest.item[index].SetDefaults("IxriVex:AccursedSwordC");
					index++;
					chest.item[index].SetDefaults("IxriVex:Santank'sGift");
					index++;
					chest.item[index].SetDefaults("IxriVex:PepperboxReloaded");
					index++;
					chest.item[index].SetDefaults("IxriVex:CPiranhaShotgun");
					index++;
					chest.item[index].SetDefaults("IxriVex:StaffofDoubleRainbowC");
					index++;
					chest.item[index].SetDefaults("IxriVex:FrostGiantGreatBowC");
					index++;
					chest.item[index].SetDefaults("IxriVex:VictoryTrainingSpear");
					index++;
				}
				if (Main.bloodMoon)
				{
					chest.item[index].SetDefaults("IxriVex:CLordDrum");
					index++;
				}
			}
			else
			{
				// Any currentShop value other than 0 fills this second list.
				chest.item[index].SetDefaults("IxriVex:StrandsofHay");
				index++;
				chest.item[index].SetDefaults("IxriVex:CSlimeCrown");
				index++;
				if (NPC.downedBoss3)
				{
					chest.item[index].SetDefaults("IxriVex:CMastersBone");
					index++;
				}
				if (Main.hardMode)
				{
					chest.item[index].SetDefaults("IxriVex:SacrificialMeatCake");
					index++;
				}
				// downedMechBossAny opens this block after any one mechanical boss, while list 0
				// ties its single item to downedMechBoss1 alone.
				if (NPC.downedMechBossAny)
				{
					chest.item[index].SetDefaults("IxriVex:GrannySmithC");
					index++;
					chest.item[index].SetDefaults("IxriVex:ExpiredPotato");
					index++;
					chest.item[index].SetDefaults("IxriVex:AncientSharkSlab");
					index++;
				}
				if (NPC.downedPlantBoss)
				{
					chest.item[index].SetDefaults("IxriVex:GlassEyeC");
					index++;
					chest.item[index].SetDefaults("IxriVex:MechanicalPotatoII");
					index++;
					chest.item[index].SetDefaults("IxriVex:DragonBloodChaliceC");
					index++;
				}
				if (Main.bloodMoon)
				{
					chest.item[index].SetDefaults("IxriVex:HelmofaKnightC");
					index++;
				}
				// These five items are stocked only while an eclipse is active.
				if (Main.eclipse)
				{
					chest.item[index].SetDefaults("IxriVex:DerpyChallengedCup");
					index++;
					chest.item[index].SetDefaults("IxriVex:IcySlurpC");
					index++;
					chest.item[index].SetDefaults("IxriVex:EyeOfDeathC");
					index++;
					chest.item[index].SetDefaults("IxriVex:SugarCubeC");
					index++;
					chest.item[index].SetDefaults("IxriVex:MerrymakingHorn");
					index++;
				}
			}
		}
		public override bool ResetShop(Chest chest)
		{
			return true;
		}
		/// <summary>
		/// Only the first two slots of the array are written. Their positions must match the
		/// indices OnChatButtonClicked checks: 0 for Shop and 1 for Fight.
		/// </summary>
		public override void SetChatButtons(ref string[] buttons)
		{
			buttons[0] = "Shop";
			buttons[1] = "Fight";
		}
		public override void OnChatButtonClicked(string[] buttons, int buttonIndex, ref bool openShop)
		{
			// Button 0 selects list 0 and button 1 selects list 1, and any other index leaves
			// currentShop as it was. openShop is set true for every button, after currentShop is
			// updated, so SetupShop sees the new choice.
			if (buttonIndex != 0)
			{
				if (buttonIndex == 1)
				{
					this.currentShop = 1;
				}
			}
			else
			{
				this.currentShop = 0;
			}
			openShop = true;
		}
		public override bool CanTownNPCSpawn()
		{
			// Only the local player's inventory (Main.myPlayer) is checked. The item's numeric
			// type is looked up by its name on each call.
			return Main.player[Main.myPlayer].HasItem(ItemDef.byName["IxriVex:BrokenRecordPlayer"].type);
		}
    }
}
