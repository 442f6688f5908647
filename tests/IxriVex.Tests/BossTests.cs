/*
 * Checks the mod's music choice and its drops from vanilla bosses: which track ChooseTrack picks
 * while a mod boss lives or the menu shows, and which item a killed NPC leaves for a fixed die
 * roll.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using TAPI;
using Terraria;
using Xunit;

namespace IxriVex.Tests
{
	public class BossTests : Host
	{
		/// <summary>
		/// Starts from a vanilla track, so getting that same track back means nothing changed the
		/// music.
		/// </summary>
		string Track()
		{
			string track = "Vanilla:Music_3";
			mod.ChooseTrack(ref track);
			return track;
		}

		[Fact]
		public void ChooseTrackPicksTheTrackOfTheModBossAlive()
		{
			Assert.Equal("Vanilla:Music_3", Track());
			NPC.NewNPC(0, 0, "IxriVex:HyperBuddy");
			Assert.Equal("Vanilla:Music_25", Track());
			NPC.NewNPC(0, 0, "IxriVex:ChillDragonBoss");
			Assert.Equal("Vanilla:Music_13", Track());
			Main.gameMenu = true;
			Assert.Equal("Vanilla:Music_3", Track());
		}

		/// <summary>
		/// Every item is switched off first, so the result holds only what this one loot call
		/// dropped.
		/// </summary>
		Item[] Kill(int type)
		{
			Main.item.ToList().ForEach(i => i.active = false);
			Main.npc[NPC.NewNPC(800, 800, type)].NPCLoot();
			return Main.item.Where(i => i.active).ToArray();
		}

		[Fact]
		public void DungeonGuardianAlwaysDropsTheBoneSerpentHiltAtItsBody()
		{
			Main.rand = new Dice(6);
			Item drop = Assert.Single(Kill(68));
			Assert.Equal(ItemDef.byName["IxriVex:BoneSerpentHilt"].type, drop.type);
			Assert.Equal(new Vector2(800f, 800f), drop.position);
		}

		[Theory]
		[InlineData(113, "IxriVex:RougeEmblemC")]
		[InlineData(126, "IxriVex:CursedSpazmsFlame")]
		[InlineData(127, "IxriVex:MechLaserPartsGun")]
		public void BossesDropTheirItemOnlyOnTheirRoll(int type, string item)
		{
			// The drop comes on a roll of 0 and not on a roll of 1, while the Eye of Cthulhu, type
			// 4, leaves nothing here.
			Main.rand = new Dice(1);
			Assert.Empty(Kill(type));
			Main.rand = new Dice(0);
			Assert.Equal(ItemDef.byName[item].type, Assert.Single(Kill(type)).type);
			Assert.Empty(Kill(4));
		}
	}
}
