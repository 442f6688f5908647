/*
 * Adds a music override, one crafting recipe, extra kill drops for four vanilla NPC types, five
 * player buffs and a set of boss-summoning items. Every summoner follows one pattern. CanUse gates
 * use on biome, night or an already-living boss, printing a red message for biome and night
 * refusals. UseItem then spawns the NPC on the side that owns the world and plays sound and dust
 * on the side that draws. ChooseTrack reads the same boss name strings to pick battle music, so a
 * summoned boss gets its track only if its name here matches the track table exactly.
 */
using Terraria;
using TAPI;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace IxriVex
{
    /// <summary>
    /// Mod entry point: the game queries it for music each time and calls OnLoad once when the mod
    /// is loaded.
    /// </summary>
    public class IxriVex : ModBase
    {
        /// <summary>
        /// Overwrites current only when one of the listed bosses is alive, otherwise leaves the
        /// caller's choice in place; the checks are not else-if, so every test runs and the last
        /// match wins.
        /// </summary>
        public override void ChooseTrack(ref string current)
        {
            // On the title menu no NPCs matter, so the incoming track is left untouched.
            if (Main.gameMenu == true)
            {
                return;
            }
            // Order below is the priority, lowest first: a match further down overwrites any track
            // set above it.
            if (NPC.AnyNPCs("IxriVex:HyperBuddy") == true)
            {
                current = "Vanilla:Music_25";
            }
            // ThanatosDragonBoss is the one DragonBloodChaliceC spawns, so using that chalice
            // switches to this track while the dragon lives.
            if (NPC.AnyNPCs("IxriVex:ThanatosDragonBoss") == true || NPC.AnyNPCs("IxriVex:LandSharkLeaderBoss") == true)
            {
                current = "Vanilla:Music_17";
            }
            if (NPC.AnyNPCs("IxriVex:CometRiderBoss") == true || NPC.AnyNPCs("IxriVex:EATEROFWORLDSHeadBoss") == true)
            {
                current = "Vanilla:Music_12";
            }
            if (NPC.AnyNPCs("IxriVex:ChillDragonBoss") == true)
            {
                current = "Vanilla:Music_13";
            }
            if (NPC.AnyNPCs("IxriVex:SugarOverdoseFairyBoss") == true)
            {
                current = "Vanilla:Music_24";
            }
            if (NPC.AnyNPCs("IxriVex:WimpytheScarecrowBoss") == true)
            {
                current = "Vanilla:Music_1";
            }
            // Example: if HyperBuddy and OversizedBoneSerpentHeadBoss are both alive, current is
            // first set to Music_25, then overwritten with Music_2, which is what plays.
            if (NPC.AnyNPCs("IxriVex:OversizedBoneSerpentHeadBoss") == true)
            {
                current = "Vanilla:Music_2";
            }
        }

        /// <summary>
        /// Builds a single recipe on the shared Recipe.newRecipe object and registers it with
        /// AddRecipe; every field must be filled before that call.
        /// </summary>
        public override void OnLoad()
        {
            // The result item is defined by numeric type; SetDefaults fills it in before the stack
            // is changed.
            Recipe.newRecipe.createItem.SetDefaults(74, false);
            // Stack is set after SetDefaults so the defaults do not overwrite it; one craft yields
            // 999 of the result.
            Recipe.newRecipe.createItem.stack = 999;
            // The ingredient is looked up by its mod-qualified name, so renaming the sword item
            // breaks this lookup at load time.
            Recipe.newRecipe.requiredItem.Add(new Item().SetDefaults(ItemDef.byName["IxriVex:PlatinumBroadsword"].type, false));
            // Index 0 is the ingredient just added, as it is the only one; adding another
            // ingredient before it would change which stack this sets.
            Recipe.newRecipe.requiredItem[0].stack = 1;
            // The crafting station is likewise given as a numeric tile type.
            Recipe.newRecipe.requiredTile.Add(16);
            // Commits newRecipe; anything written to newRecipe after this line would not belong to
            // this recipe.
            Recipe.AddRecipe();
        }
    }
}
namespace IxriVex.Items
{
    /// <summary>
    /// Marked as a global mod NPC so PreNPCLoot runs for NPCs of every type, which is why each
    /// branch tests npc.type first.
    /// </summary>
    [GlobalMod]
    public class MNPC : ModNPC
    {
        /// <summary>
        /// Each branch is an independent roll, so one kill can meet at most one type test;
        /// returning true lets the NPC's normal loot drop as well.
        /// </summary>
        public override bool PreNPCLoot()
        {
            // Main.rand.Next(1) can only return 0, so type 68 drops this hilt on every kill.
            if (npc.type == 68 && Main.rand.Next(1) == 0)
            {
                // The item is spawned inside the dead NPC's hitbox rectangle.
                Item.NewItem(npc.getRect(), "IxriVex:BoneSerpentHilt", 1, false, 0, false);
            }
            // Next(5) returns 0 to 4, so this drop has a 1 in 5 chance.
            if (npc.type == 113 && Main.rand.Next(5) == 0)
            {
                Item.NewItem(npc.getRect(), "IxriVex:RougeEmblemC", 1, false, 0, false);
            }
            // Next(7) gives a 1 in 7 chance; type 127 below uses the same odds.
            if (npc.type == 126 && Main.rand.Next(7) == 0)
            {
                Item.NewItem(npc.getRect(), "IxriVex:CursedSpazmsFlame", 1, false, 0, false);
            }
            if (npc.type == 127 && Main.rand.Next(7) == 0)
            {
                Item.NewItem(npc.getRect(), "IxriVex:MechLaserPartsGun", 1, false, 0, false);
            }
            return true;
        }
    }
}

namespace IxriVex.Buffs
{
	/// <summary>
	/// Applies its bonus through Effects, which receives the affected player and the buff's slot
	/// index; index is unused here.
	/// </summary>
	public class DefensiveBuff : ModBuff
	{
		public override void Effects(Player player, int index)
		{
			// Adds 0.1 to endurance; the value is added, not assigned, so it stacks with other
			// endurance sources.
			player.endurance += 0.1f;
		}
	}
}
namespace IxriVex.Buffs
{
	public class EncaseBuff : ModBuff
	{
		public override void Effects(Player player, int index)
		{
			// Flat 10 defense added on top of whatever the player already has.
			player.statDefense += 10;
		}
	}
}
namespace IxriVex.Buffs
{
	public class LesserPowerBuff : ModBuff
	{
		public override void Effects(Player player, int index)
		{
			// Each of the three damage multipliers is raised by 0.05; summon damage is not
			// touched.
			player.meleeDamage += 0.05f;
			player.magicDamage += 0.05f;
			player.rangedDamage += 0.05f;
		}
	}
}
namespace IxriVex.Buffs
{
	/// <summary>
	/// The strongest buff here: additive damage and speed, plus crit multipliers that are assigned
	/// rather than added.
	/// </summary>
	public class OffenceBuff : ModBuff
	{
		public override void Effects(Player p, int index)
		{
			p.meleeDamage += 0.1f;
			p.magicDamage += 0.1f;
			p.rangedDamage += 0.1f;
			// Assignment means the crit multipliers become exactly 2.5 whatever other effects set
			// before this runs, while damage and speed still stack.
			p.meleeCritMult = 2.5f;
			p.magicCritMult = 2.5f;
			p.rangedCritMult = 2.5f;
            // Adds 0.5 to move speed, ten times ReckoningBuff's 0.05.
            p.moveSpeed += 0.5f;
		}
	}
}
namespace IxriVex.Buffs
{
	/// <summary>
	/// Melee-only buff: small damage, crit chance, swing speed and move speed increases, all
	/// additive.
	/// </summary>
	public class ReckoningBuff : ModBuff
	{
		public override void Effects(Player player, int index)
		{
			player.meleeDamage += 0.02f;
			player.meleeCrit += 5;
			player.meleeSpeed += 0.08f;
			player.moveSpeed += 0.05f;
		}
	}
}
namespace IxriVex.Items
{
	/// <summary>
	/// Summoner for a pack of land sharks led by LandSharkLeaderBoss, usable only in the desert.
	/// </summary>
	public class AncientSharkSlab : ModItem
	{
		/// <summary>
		/// Returning false blocks the use, and the red message tells the player why.
		/// </summary>
		public override bool CanUse(Player P)
		{
			if (Biome.Biomes["Desert"].Check(P))
			{
				return true;
			}
			// The arguments after the text are red, green and blue components.
			Main.NewText("Item can only be used in the desert.", 255, 0, 0, false);
			return false;
		}

		/// <summary>
		/// Spawning and effects are split by net mode so the world gets one copy of each NPC while
		/// every drawing client still sees and hears the summon.
		/// </summary>
		public override bool? UseItem(Player p)
		{
			// netMode 1 is a multiplayer client; skipping it leaves spawning to single player or
			// the server, which sync the NPCs to clients.
			if (Main.netMode != 1)
			{
				// Positive Y offsets place spawns below the player's center; the first seven step
				// from (+1200,+1000) to (+600,+400) in steps of 100 on each axis.
				NPC.NewNPC((int)p.Center.X + 1200, (int)p.Center.Y + 1000, NPCDef.byName["IxriVex:LandSharkC"].type, 0);
				NPC.NewNPC((int)p.Center.X + 1100, (int)p.Center.Y + 900, NPCDef.byName["IxriVex:LandSharkC"].type, 0);
				NPC.NewNPC((int)p.Center.X + 1000, (int)p.Center.Y + 800, NPCDef.byName["IxriVex:LandSharkC"].type, 0);
				NPC.NewNPC((int)p.Center.X + 900, (int)p.Center.Y + 700, NPCDef.byName["IxriVex:LandSharkC"].type, 0);
				NPC.NewNPC((int)p.Center.X + 800, (int)p.Center.Y + 600, NPCDef.byName["IxriVex:LandSharkC"].type, 0);
				NPC.NewNPC((int)p.Center.X + 700, (int)p.Center.Y + 500, NPCDef.byName["IxriVex:LandSharkC"].type, 0);
				NPC.NewNPC((int)p.Center.X + 600, (int)p.Center.Y + 400, NPCDef.byName["IxriVex:LandSharkC"].type, 0);
				// Left-hand mirror of the right-hand line: X offsets -700 to -1100 with Y again
				// rising by 100 per step.
				NPC.NewNPC((int)p.Center.X - 700, (int)p.Center.Y + 500, NPCDef.byName["IxriVex:LandSharkC"].type, 0);
				NPC.NewNPC((int)p.Center.X - 800, (int)p.Center.Y + 600, NPCDef.byName["IxriVex:LandSharkC"].type, 0);
				NPC.NewNPC((int)p.Center.X - 900, (int)p.Center.Y + 700, NPCDef.byName["IxriVex:LandSharkC"].type, 0);
				NPC.NewNPC((int)p.Center.X - 1000, (int)p.Center.Y + 800, NPCDef.byName["IxriVex:LandSharkC"].type, 0);
				NPC.NewNPC((int)p.Center.X - 1100, (int)p.Center.Y + 900, NPCDef.byName["IxriVex:LandSharkC"].type, 0);
				// The leader takes the outermost left slot (-1200,+1000); with 7 sharks on the
				// right and 5 on the left this makes the 13 in the message.
				NPC.NewNPC((int)p.Center.X - 1200, (int)p.Center.Y + 1000, NPCDef.byName["IxriVex:LandSharkLeaderBoss"].type, 0);
				Main.NewText("13 Land Sharks have awoken!", 175, 75, 255, false);
			}
			// netMode 2 is the dedicated server, which draws nothing, so sound and dust run
			// everywhere else.
			if (Main.netMode != 2)
			{
				Main.PlaySound(15, (int)p.Center.X, (int)p.Center.Y, 0);
				// Subtracting a zero vector leaves position equal to the player's top-left corner,
				// so dust spawns across the player's hitbox.
				Vector2 position = p.position - new Vector2(0f, 0f);
				// Fifteen particles, each with its own random velocity.
				for (int i = 0; i < 15; i++)
				{
					// Main.rand.Next(-10, 10) excludes its upper bound, giving each velocity
					// component -10 to 9.
					int dust = Dust.NewDust(position, p.width, p.height, 64, Main.rand.Next(-10, 10), Main.rand.Next(-10, 10), 100, Color.White, 3.5f);
					// Dust index comes back from NewDust and is used to turn gravity off so the
					// particles keep their initial spread.
					Main.dust[dust].noGravity = true;
				}
			}
			return true;
		}
	}
}
namespace IxriVex.Items
{
	/// <summary>
	/// Jungle-only summoner for DerpLordBoss; unlike most summoners here it plays sound but no
	/// dust.
	/// </summary>
	public class BeetleFoodC : ModItem
	{
		public override bool CanUse(Player P)
		{
			if (Biome.Biomes["Jungle"].Check(P))
			{
				return true;
			}
			Main.NewText("Item can only be used in the jungle.", 255, 0, 0, false);
			return false;
		}

		public override bool? UseItem(Player p)
		{
			if (Main.netMode != 1)
			{
				// Spawn offset (+1200,-400) puts the boss to the right of and above the player, as
				// in the other single-boss summoners.
				NPC.NewNPC((int)p.Center.X + 1200, (int)p.Center.Y - 400, NPCDef.byName["IxriVex:DerpLordBoss"].type, 0);
				Main.NewText("Derp Lord has arrisen!", 175, 75, 255, false);
			}
			if (Main.netMode != 2)
			{
				Main.PlaySound(15, (int)p.Center.X, (int)p.Center.Y, 0);
			}
			return true;
		}
	}
}
namespace IxriVex.Items
{
	/// <summary>
	/// Summons the vanilla Skeletron Head, looked up by its name in NPCDef rather than by number.
	/// </summary>
	public class CMastersBone : ModItem
	{
		/// <summary>
		/// Refuses silently while a Skeletron Head is alive, so at most one is summoned by this
		/// item at a time.
		/// </summary>
		public override bool CanUse(Player P)
		{
			if (NPC.AnyNPCs(NPCDef.byName["Vanilla:Skeletron Head"].type))
			{
				return false;
			}
			return true;
		}

		public override bool? UseItem(Player p)
		{
			if (Main.netMode != 1)
			{
				NPC.NewNPC((int)p.Center.X + 1200, (int)p.Center.Y - 400, NPCDef.byName["Vanilla:Skeletron Head"].type, 0);
				Main.NewText("Skeletron has awoken!", 175, 75, 255, false);
			}
			if (Main.netMode != 2)
			{
				Main.PlaySound(15, (int)p.Center.X, (int)p.Center.Y, 0);
			}
			return true;
		}
	}
}
namespace IxriVex.Items
{
	/// <summary>
	/// Underworld-only summoner for OversizedBoneSerpentHeadBoss, whose music ChooseTrack sets to
	/// Music_2.
	/// </summary>
	public class CTastiestBone : ModItem
	{
		public override bool CanUse(Player P)
		{
			// The alive check comes first, so while the serpent exists use is refused without the
			// biome message.
			if (NPC.AnyNPCs(NPCDef.byName["IxriVex:OversizedBoneSerpentHeadBoss"].type))
			{
				return false;
			}
			// The biome named "Hell" is tested for the player passed in, not for where the boss
			// will appear.
			if (Biome.Biomes["Hell"].Check(P))
			{
				return true;
			}
			Main.NewText("Item can only be used in the underworld.", 255, 0, 0, false);
			return false;
		}

		public override bool? UseItem(Player p)
		{
			if (Main.netMode != 1)
			{
				NPC.NewNPC((int)p.Center.X + 1200, (int)p.Center.Y - 400, NPCDef.byName["IxriVex:OversizedBoneSerpentHeadBoss"].type, 0);
				Main.NewText("The entire underworld rumbles in its wake.", 175, 75, 255, false);
			}
			if (Main.netMode != 2)
			{
				Main.PlaySound(15, (int)p.Center.X, (int)p.Center.Y, 0);
				Vector2 position = p.position - new Vector2(0f, 0f);
				for (int i = 0; i < 15; i++)
				{
					// default(Color) is used here where other summoners pass Color.White, with a
					// smaller scale of 2.5.
					int dust = Dust.NewDust(position, p.width, p.height, 57, Main.rand.Next(-10, 10), Main.rand.Next(-10, 10), 100, default(Color), 2.5f);
					Main.dust[dust].noGravity = true;
				}
			}
			return true;
		}
	}
}
namespace IxriVex.Items
{
	/// <summary>
	/// Summons FortifiedEaterofWorldsHeadBoss, blocked while one already exists and with no biome
	/// or time rule.
	/// </summary>
	public class CWormCommunicator : ModItem
	{
		public override bool CanUse(Player P)
		{
			if (NPC.AnyNPCs(NPCDef.byName["IxriVex:FortifiedEaterofWorldsHeadBoss"].type))
			{
				return false;
			}
			return true;
		}

		public override bool? UseItem(Player p)
		{
			if (Main.netMode != 1)
			{
				NPC.NewNPC((int)p.Center.X + 1200, (int)p.Center.Y - 400, NPCDef.byName["IxriVex:FortifiedEaterofWorldsHeadBoss"].type, 0);
				// Yellow text, unlike the purple used by the other summon messages.
				Main.NewText("WHO DARES ENTER MY MIND!? I'll show you a piece of It.", 249, 249, 9, false);
			}
			if (Main.netMode != 2)
			{
				Main.PlaySound(15, (int)p.Center.X, (int)p.Center.Y, 0);
				Vector2 position = p.position - new Vector2(0f, 0f);
				for (int i = 0; i < 15; i++)
				{
					int dust = Dust.NewDust(position, p.width, p.height, 62, Main.rand.Next(-10, 10), Main.rand.Next(-10, 10), 100, default(Color), 3.5f);
					Main.dust[dust].noGravity = true;
				}
			}
			return true;
		}
	}
}
namespace IxriVex.Items
{
	/// <summary>
	/// Defines no CanUse override, so no biome, time or duplicate check is made here before
	/// spawning CometRiderBoss.
	/// </summary>
	public class DerpyChallengedCup : ModItem
	{
		public override bool? UseItem(Player p)
		{
			if (Main.netMode != 1)
			{
				NPC.NewNPC((int)p.Center.X + 1200, (int)p.Center.Y - 400, NPCDef.byName["IxriVex:CometRiderBoss"].type, 0);
				Main.NewText("Comet Rider accepted your challenge!", 175, 75, 255, false);
			}
			if (Main.netMode != 2)
			{
				Main.PlaySound(15, (int)p.Center.X, (int)p.Center.Y, 0);
				Vector2 position = p.position - new Vector2(0f, 0f);
				for (int i = 0; i < 15; i++)
				{
					int dust = Dust.NewDust(position, p.width, p.height, 59, Main.rand.Next(-10, 10), Main.rand.Next(-10, 10), 100, Color.White, 3.5f);
					Main.dust[dust].noGravity = true;
				}
			}
			return true;
		}
	}
}
namespace IxriVex.Items
{
	/// <summary>
	/// Underworld-only summoner for ThanatosDragonBoss; nothing stops a second dragon being
	/// summoned while one lives.
	/// </summary>
	public class DragonBloodChaliceC : ModItem
	{
		public override bool CanUse(Player P)
		{
			if (Biome.Biomes["Hell"].Check(P))
			{
				return true;
			}
			Main.NewText("Item can only be used in the underworld.", 255, 0, 0, false);
			return false;
		}

		public override bool? UseItem(Player p)
		{
			if (Main.netMode != 1)
			{
				NPC.NewNPC((int)p.Center.X + 1200, (int)p.Center.Y - 400, NPCDef.byName["IxriVex:ThanatosDragonBoss"].type, 0);
				Main.NewText("Thanatos Dragon has awoken!", 175, 75, 255, false);
			}
			if (Main.netMode != 2)
			{
				Main.PlaySound(15, (int)p.Center.X, (int)p.Center.Y, 0);
				Vector2 position = p.position - new Vector2(0f, 0f);
				for (int i = 0; i < 15; i++)
				{
					int dust = Dust.NewDust(position, p.width, p.height, 60, Main.rand.Next(-10, 10), Main.rand.Next(-10, 10), 100, Color.White, 3.5f);
					Main.dust[dust].noGravity = true;
				}
			}
			return true;
		}
	}
}
namespace IxriVex.Items
{
	/// <summary>
	/// Surface-only summoner for HyperBuddy, the first entry in ChooseTrack's table.
	/// </summary>
	public class ExpiredPotato : ModItem
	{
		public override bool CanUse(Player P)
		{
			if (Biome.Biomes["Surface"].Check(P))
			{
				return true;
			}
			Main.NewText("Item can only be used in the surface.", 255, 0, 0, false);
			return false;
		}

		public override bool? UseItem(Player p)
		{
			if (Main.netMode != 1)
			{
				NPC.NewNPC((int)p.Center.X + 1200, (int)p.Center.Y - 400, NPCDef.byName["IxriVex:HyperBuddy"].type, 0);
				Main.NewText("Hyper Buddy is hyper!", 175, 75, 255, false);
			}
			if (Main.netMode != 2)
			{
				Main.PlaySound(15, (int)p.Center.X, (int)p.Center.Y, 0);
			}
			return true;
		}
	}
}
namespace IxriVex.Items
{
	/// <summary>
	/// Summons CGravelordNitoBoss at night, refusing while one is alive.
	/// </summary>
	public class EyeOfDeathC : ModItem
	{
		public override bool CanUse(Player P)
		{
			if (NPC.AnyNPCs(NPCDef.byName["IxriVex:CGravelordNitoBoss"].type))
			{
				return false;
			}
			// Main.dayTime false means night, so the item works only then.
			if (!Main.dayTime)
			{
				return true;
			}
			Main.NewText("Item can only be used at night.", 255, 0, 0, false);
			return false;
		}

		public override bool? UseItem(Player p)
		{
			if (Main.netMode != 1)
			{
				NPC.NewNPC((int)p.Center.X + 1200, (int)p.Center.Y - 400, NPCDef.byName["IxriVex:CGravelordNitoBoss"].type, 0);
				Main.NewText("Prepare to die.", 175, 75, 255, false);
			}
			if (Main.netMode != 2)
			{
				Main.PlaySound(15, (int)p.Center.X, (int)p.Center.Y, 0);
				Vector2 position = p.position - new Vector2(0f, 0f);
				for (int i = 0; i < 15; i++)
				{
					int dust = Dust.NewDust(position, p.width, p.height, 60, Main.rand.Next(-10, 10), Main.rand.Next(-10, 10), 100, Color.White, 3.5f);
					Main.dust[dust].noGravity = true;
				}
			}
			return true;
		}
	}
}
namespace IxriVex.Items
{
	/// <summary>
	/// Surface-only summoner for CoffinCrackerBoss, with the same dust and sound as the dragon
	/// chalice.
	/// </summary>
	public class GlassEyeC : ModItem
	{
		public override bool CanUse(Player P)
		{
			if (Biome.Biomes["Surface"].Check(P))
			{
				return true;
			}
			Main.NewText("Item can only be used in the surface.", 255, 0, 0, false);
			return false;
		}

		public override bool? UseItem(Player p)
		{
			if (Main.netMode != 1)
			{
				NPC.NewNPC((int)p.Center.X + 1200, (int)p.Center.Y - 400, NPCDef.byName["IxriVex:CoffinCrackerBoss"].type, 0);
				Main.NewText("Coffin Cracker has awoken!", 175, 75, 255, false);
			}
			if (Main.netMode != 2)
			{
				Main.PlaySound(15, (int)p.Center.X, (int)p.Center.Y, 0);
				Vector2 position = p.position - new Vector2(0f, 0f);
				for (int i = 0; i < 15; i++)
				{
					int dust = Dust.NewDust(position, p.width, p.height, 60, Main.rand.Next(-10, 10), Main.rand.Next(-10, 10), 100, Color.White, 3.5f);
					Main.dust[dust].noGravity = true;
				}
			}
			return true;
		}
	}
}
namespace IxriVex.Items
{
	/// <summary>
	/// Surface-only summoner for TumbleweedBoss.
	/// </summary>
	public class GrannySmithC : ModItem
	{
		public override bool CanUse(Player P)
		{
			if (Biome.Biomes["Surface"].Check(P))
			{
				return true;
			}
			Main.NewText("Item can only be used in the surface.", 255, 0, 0, false);
			return false;
		}

		public override bool? UseItem(Player p)
		{
			if (Main.netMode != 1)
			{
				NPC.NewNPC((int)p.Center.X + 1200, (int)p.Center.Y - 400, NPCDef.byName["IxriVex:TumbleweedBoss"].type, 0);
				Main.NewText("In its eyes, the world must burn.", 175, 75, 255, false);
			}
			if (Main.netMode != 2)
			{
				Main.PlaySound(15, (int)p.Center.X, (int)p.Center.Y, 0);
				Vector2 position = p.position - new Vector2(0f, 0f);
				for (int i = 0; i < 15; i++)
				{
					int dust = Dust.NewDust(position, p.width, p.height, 61, Main.rand.Next(-10, 10), Main.rand.Next(-10, 10), 100, Color.White, 3.5f);
					Main.dust[dust].noGravity = true;
				}
			}
			return true;
		}
	}
}
namespace IxriVex.Items
{
	/// <summary>
	/// Summons TheBlackKnightBoss, refusing silently while one is alive.
	/// </summary>
	public class HelmofaKnightC : ModItem
	{
		public override bool CanUse(Player P)
		{
			if (NPC.AnyNPCs(NPCDef.byName["IxriVex:TheBlackKnightBoss"].type))
			{
				return false;
			}
			return true;
		}

		public override bool? UseItem(Player p)
		{
			if (Main.netMode != 1)
			{
				NPC.NewNPC((int)p.Center.X + 1200, (int)p.Center.Y - 400, NPCDef.byName["IxriVex:TheBlackKnightBoss"].type, 0);
				Main.NewText("The Black Knight has arrived!", 175, 75, 255, false);
			}
			if (Main.netMode != 2)
			{
				// Uses sound type 7 where every other summoner here uses 15.
				Main.PlaySound(7, (int)p.Center.X, (int)p.Center.Y, 0);
				Vector2 position = p.position - new Vector2(0f, 0f);
				for (int i = 0; i < 15; i++)
				{
					int dust = Dust.NewDust(position, p.width, p.height, 155, Main.rand.Next(-10, 10), Main.rand.Next(-10, 10), 100, Color.White, 3.5f);
					Main.dust[dust].noGravity = true;
				}
			}
			return true;
		}
	}
}
namespace IxriVex.Items
{
	/// <summary>
	/// Night-only summoner for ChillDragonBoss; no check stops a second one while the first lives.
	/// </summary>
	public class IcySlurpC : ModItem
	{
		public override bool CanUse(Player P)
		{
			if (!Main.dayTime)
			{
				return true;
			}
			Main.NewText("Item can only be used at night.", 255, 0, 0, false);
			return false;
		}

		public override bool? UseItem(Player p)
		{
			if (Main.netMode != 1)
			{
				// ChillDragonBoss maps to Music_13 in ChooseTrack, which only
				// SugarOverdoseFairyBoss, WimpytheScarecrowBoss or OversizedBoneSerpentHeadBoss,
				// checked later, can override.
				NPC.NewNPC((int)p.Center.X + 1200, (int)p.Center.Y - 400, NPCDef.byName["IxriVex:ChillDragonBoss"].type, 0);
				Main.NewText("Chill Dragon is not so chilled now!", 175, 75, 255, false);
			}
			if (Main.netMode != 2)
			{
				Main.PlaySound(15, (int)p.Center.X, (int)p.Center.Y, 0);
				Vector2 position = p.position - new Vector2(0f, 0f);
				for (int i = 0; i < 15; i++)
				{
					int dust = Dust.NewDust(position, p.width, p.height, 59, Main.rand.Next(-10, 10), Main.rand.Next(-10, 10), 100, Color.White, 3.5f);
					Main.dust[dust].noGravity = true;
				}
			}
			return true;
		}
	}
}
