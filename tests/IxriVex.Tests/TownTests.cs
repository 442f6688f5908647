/*
 * Drives the mod's town NPCs and furniture tiles through the hooks the game calls: naming, chat,
 * chat buttons, shop setup, town spawning, and tile right-click and mouse-over. Shop repeats a
 * player's click: it presses a chat button, requires that button to open the shop, then fills a
 * fresh Chest and returns the stocked item names. Flag tests read a shop, set one static flag by
 * reflection, and read the shop again from a new NPC.
 */
using System;
using System.Linq;
using TAPI;
using Terraria;
using Xunit;

namespace IxriVex.Tests
{
	public class TownTests : Host
	{
		ModNPC Buddy()
		{
			return Main.npc[NPC.NewNPC(500, 500, "IxriVex:CBuddy")].modNPC;
		}

		string[] Shop(ModNPC buddy, int button)
		{
			string[] buttons = new string[2];
			bool open = false;
			buddy.SetChatButtons(ref buttons);
			buddy.OnChatButtonClicked(buttons, button, ref open);
			Assert.True(open);
			Chest chest = new Chest();
			int index = 0;
			buddy.SetupShop(chest, ref index);
			// The number of filled slots must equal the final index, so SetupShop may not place an
			// item it does not count.
			Assert.Equal(index, chest.item.Count(i => i.type > 0));
			// Mod items are reported by their ItemDef name. Any other type falls back to its
			// number as text, which is how the hardMode row of the first shop names its gated
			// item.
			return chest.item.Take(index).Select(i => ItemDef.byType.ContainsKey(i.type) ? ItemDef.byType[i.type].name : i.type.ToString()).ToArray();
		}

		[Fact]
		public void BuddyNamesChatsAndOpensItsTwoShops()
		{
			Main.rand = new Dice(14, 4);
			ModNPC buddy = Buddy();
			Assert.Equal("Buddy", buddy.SetName());
			Assert.Equal("Hello there kind gentle folk of the living kind. I er...", buddy.SetChat());
			string[] buttons = new string[2];
			buddy.SetChatButtons(ref buttons);
			Assert.Equal(new[] { "Shop", "Fight" }, buttons);
			Assert.Equal(10, Shop(buddy, 0).Length);
			Assert.Equal(new[] { "IxriVex:StrandsofHay", "IxriVex:CSlimeCrown" }, Shop(buddy, 1));
			Assert.Equal("IxriVex:WoodenTotemC", Shop(buddy, 0)[0]);
		}

		[Fact]
		public void BuddyChatsOfProgressWhenItsFlagIsSetAndTheDiceAllow()
		{
			Main.bloodMoon = true;
			// The two Dice differ only in their second value, and that alone switches the
			// blood-moon chat from one line to the other.
			Main.rand = new Dice(2, 1, 0);
			Assert.Equal("Who dat!? Oh. It's just you. I beseech thee dearest not to jump on me like that.", Buddy().SetChat());
			Main.rand = new Dice(2, 0, 0);
			Assert.Equal("Wanna go stare at a wall with me?", Buddy().SetChat());
			Main.bloodMoon = false;
			NPC.NewNPC(0, 0, "Vanilla:Old Man");
			Main.rand = new Dice(0, 1, 1);
			Assert.Equal("Respect the old man. They guard dungeons.", Buddy().SetChat());
			NPC.downedBoss1 = true;
			Main.rand = new Dice(0, 1, 0);
			Assert.Equal("Butt buddies for life.", Buddy().SetChat());
		}

		[Theory]
		[InlineData(0, "downedBoss3", "IxriVex:DiscardedGunC", 1)]
		[InlineData(0, "hardMode", "1309", 12)]
		[InlineData(0, "downedMechBoss1", "IxriVex:TacticalDestroyerBall", 1)]
		[InlineData(0, "downedPlantBoss", "IxriVex:DecapitationBladeC", 8)]
		[InlineData(0, "bloodMoon", "IxriVex:CLordDrum", 1)]
		[InlineData(1, "downedBoss3", "IxriVex:CMastersBone", 1)]
		[InlineData(1, "hardMode", "IxriVex:SacrificialMeatCake", 1)]
		[InlineData(1, "downedMechBossAny", "IxriVex:GrannySmithC", 3)]
		[InlineData(1, "downedPlantBoss", "IxriVex:GlassEyeC", 3)]
		[InlineData(1, "bloodMoon", "IxriVex:HelmofaKnightC", 1)]
		[InlineData(1, "eclipse", "IxriVex:DerpyChallengedCup", 5)]
		public void ShopStockGrowsOnlyUnderItsFlag(int shop, string flag, string gatedItem, int added)
		{
			string[] stock = Shop(Buddy(), shop);
			(typeof(Main).GetField(flag) ?? typeof(NPC).GetField(flag)).SetValue(null, true);
			string[] gated = Shop(Buddy(), shop);
			Assert.Equal(stock.Length + added, gated.Length);
			// Except compares names, so the gated item must be one that was not already stocked
			// before the flag was set.
			Assert.Contains(gatedItem, gated.Except(stock));
		}

		[Fact]
		public void BuddyMovesInOnlyForAPlayerWithABrokenRecordPlayer()
		{
			Assert.False(Buddy().CanTownNPCSpawn());
			player.inventory[3].SetDefaults("IxriVex:BrokenRecordPlayer");
			Assert.True(Buddy().CanTownNPCSpawn());
		}

		[Fact]
		public void HeadOfEaterOfWorldNamesItselfAndChats()
		{
			Main.rand = new Dice(7, 9);
			ModNPC head = Main.npc[NPC.NewNPC(500, 500, "IxriVex:HeadofEaterofWorld")].modNPC;
			Assert.Equal("Devourer", head.SetName());
			Assert.Equal("!!!", head.SetChat());
			Main.rand = new Dice(0);
			Assert.Equal("Bob", head.SetName());
			Assert.Equal("This is... awkward.", head.SetChat());
		}

		ModTileType Tile(string name)
		{
			return (ModTileType)Activator.CreateInstance(TileDef.byName["IxriVex:" + name].modClass);
		}

		[Fact]
		public void FurniturePlaysDrumsRecordsAndOpensTheWardrobe()
		{
			Assert.False(Tile("BrokenRecordPlayer").RightClick(40, 50));
			Assert.True(Tile("BrokenRecordPlayer").MouseOver(40, 50, null));
			Assert.Equal("Play", Main.mouseText);
			Assert.True(Tile("CLordDrum").RightClick(40, 50));
			Assert.True(Tile("CLordDrum").MouseOver(40, 50, null));
			Assert.Equal("Use", Main.mouseText);
			// Sounds are checked once for both tiles, in the order the tiles were clicked.
			Assert.Equal(new[] { "IxriVex:julietstarling", "IxriVex:lorddrum" }, Main.playedSounds);
			Assert.Equal(36000, player.buffTime[player.HasBuff("IxriVex:ReckoningBuff")]);
			Assert.True(Tile("StoneWashingMachine").RightClick(40, 50));
			// The washing machine stores the tile coordinates it was clicked at as the dresser
			// position and opens the clothes window.
			Assert.Equal(40, Main.dresserX);
			Assert.Equal(50, Main.dresserY);
			Assert.True(Main.clothesWindow);
		}
	}
}
