/*
 * Checks the spawn rules of some of the mod's enemies by building an instance of each NPC's mod
 * class from NPCDef and calling its CanSpawn with the test player. Desert puts the world and
 * player into a state where the desert enemies may spawn. Each test then changes one flag or Dice
 * value at a time and expects the answer to flip.
 */
using System;
using TAPI;
using Terraria;
using Xunit;

namespace IxriVex.Tests
{
	public class SpawnTests : Host
	{
		bool CanSpawn(string name)
		{
			ModNPC npc = (ModNPC)Activator.CreateInstance(NPCDef.byName["IxriVex:" + name].modClass);
			// A fresh instance is created on every call, so no state held by one ModNPC instance
			// carries into the next assert.
			return npc.CanSpawn(100, 100, Type("IxriVex:" + name), player);
		}

		// Each spoiler breaks one of the desert enemies' conditions.
		static readonly Action<Player>[] spoilers =
		{
			p => Main.pumpkinMoon = true, p => Main.snowMoon = true, p => p.townNPCs = 1f, p => p.zone["Dungeon"] = true,
			p => p.zone["Ocean"] = true, p => p.zone["Meteor"] = true, p => p.zone["Desert"] = false,
		};

		void Desert()
		{
			Main.raining = Main.hardMode = true;
			Main.pumpkinMoon = Main.snowMoon = false;
			player.townNPCs = 0f;
			player.zone["Desert"] = true;
			player.zone["Dungeon"] = player.zone["Ocean"] = player.zone["Meteor"] = false;
		}

		[Theory]
		[InlineData("RougeAntlionCharger", true)]
		[InlineData("RunawayScorpion", true)]
		[InlineData("StrayBasilisk", false)]
		public void DesertEnemiesSpawnOnlyUnderTheirConditions(string name, bool needsRain)
		{
			Desert();
			Main.rand = new Dice(0);
			Assert.True(CanSpawn(name));
			Main.rand = new Dice(1);
			Assert.False(CanSpawn(name));
			Main.rand = new Dice(0);
			foreach (Action<Player> spoil in spoilers)
			{
				spoil(player);
				Assert.False(CanSpawn(name));
				// Desert is rerun after each spoiler, so only one condition is broken at a time.
				Desert();
			}
			Main.raining = false;
			// With needsRain false, the enemy must still spawn when rain is off and again when
			// hard mode is off; with needsRain true, it must not spawn in either case.
			Assert.Equal(!needsRain, CanSpawn(name));
			Desert();
			Main.hardMode = false;
			Assert.Equal(!needsRain, CanSpawn(name));
		}

		[Fact]
		public void OnlyOneRougeAntlionChargerAtATime()
		{
			Desert();
			Main.rand = new Dice(0);
			NPC.NewNPC(0, 0, "IxriVex:RougeAntlionCharger");
			Assert.False(CanSpawn("RougeAntlionCharger"));
		}

		[Fact]
		public void ScarecrowComesInAnEclipseOnTheSurfaceAndNarwhalInOceanRain()
		{
			Main.rand = new Dice(0);
			Main.eclipse = true;
			Assert.False(CanSpawn("ScarecrowtheInvinsible"));
			player.zone["Surface"] = true;
			Assert.True(CanSpawn("ScarecrowtheInvinsible"));
			Main.raining = Main.hardMode = true;
			Assert.False(CanSpawn("NarwhalC"));
			player.zone["Ocean"] = true;
			Assert.True(CanSpawn("NarwhalC"));
			Main.rand = new Dice(1);
			Assert.False(CanSpawn("ScarecrowtheInvinsible"));
			Assert.False(CanSpawn("NarwhalC"));
		}
	}
}
