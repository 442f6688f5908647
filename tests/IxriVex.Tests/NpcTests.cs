/*
 * Drives mod NPC hooks one tick at a time against the host's player at 32000,4800. It covers
 * shooting while closing in, leaving shots and segments to the server, cooldowns, minion calls,
 * teleports onto free tiles, fleeing a dead target, frame stepping and contact debuffs. Rolls come
 * from a Dice set per test, and most tests set night because the Comet Rider leaves by day.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using TAPI;
using Terraria;
using Xunit;

namespace IxriVex.Tests
{
	public class NpcTests : Host
	{
		/// <summary>
		/// By default the NPC stands 1000 to the left of the player, at the same height.
		/// </summary>
		NPC Spawn(string name, float x = 31000f, float y = 4800f)
		{
			return Main.npc[NPC.NewNPC((int)x, (int)y, "IxriVex:" + name)];
		}

		[Theory]
		[InlineData("ChillDragonBoss", "IxriVex:FreezeAttackC", 240, 40)]
		[InlineData("ThanatosDragonBoss", "Vanilla:Fireball", 1000, 70)]
		[InlineData("DerpLordBoss", "Vanilla:Boulder", 1000, 100)]
		[InlineData("DerpLordBoss", "IxriVex:VenomWaveC", 1000, 20)]
		[InlineData("CoffinCrackerBoss", "IxriVex:Tombstone_CC", 2400, 150)]
		[InlineData("CGravelordNitoBoss", "IxriVex:NitoMiasmaShockwave", 600, 100)]
		[InlineData("FableWaspQueenBoss", "IxriVex:VenomWaveC", 120, 30)]
		[InlineData("TheCrimsonKnightGood", "IxriVex:CCrimsonStabGud", 30, 160)]
		[InlineData("CPixiePortal", "IxriVex:AngryPixieC", 480, 80)]
		[InlineData("EATEROFWORLDSHeadBoss", "IxriVex:CMassiveVileSpit", 1000, 60)]
		[InlineData("FortifiedEaterofWorldsHeadBoss", "IxriVex:CMassiveVileSpit", 300, 60)]
		public void BossesShootAtTheirTargetWhileMovingTowardIt(string boss, string shot, int timeLeft, int damage)
		{
			Main.rand = new Dice(1);
			NPC npc = Spawn(boss);
			// Moving away from the player, to the left, the boss holds fire; moving toward it, it
			// sends one shot at speed 8 with positive X.
			npc.velocity = new Vector2(-3f, 0f);
			npc.modNPC.AI();
			Assert.DoesNotContain(Main.projectile, p => p.active);
			npc.velocity = new Vector2(3f, 0f);
			npc.modNPC.AI();
			Projectile fired = Main.projectile.Single(p => p.active && p.type == ProjDef.byName[shot].type);
			Assert.Equal(timeLeft, fired.timeLeft);
			Assert.Equal(damage, fired.damage);
			Assert.Equal(8f, fired.velocity.Length(), 3);
			Assert.True(fired.velocity.X > 0f);
		}

		// A client's AI rolls its own attacks: the server's shots and segments are the only ones.
		[Theory]
		[InlineData("ChillDragonBoss")]
		[InlineData("ThanatosDragonBoss")]
		[InlineData("DerpLordBoss")]
		[InlineData("CoffinCrackerBoss")]
		[InlineData("CGravelordNitoBoss")]
		[InlineData("FableWaspQueenBoss")]
		[InlineData("TheCrimsonKnightGood")]
		[InlineData("CPixiePortal")]
		[InlineData("CometRiderBoss")]
		[InlineData("EATEROFWORLDSHeadBoss")]
		[InlineData("FortifiedEaterofWorldsHeadBoss")]
		[InlineData("OversizedBoneSerpentHeadBoss")]
		public void ClientsLeaveShotsAndSegmentsToTheServer(string boss)
		{
			Main.rand = new Dice(1);
			// Night keeps the Comet Rider from leaving, and netMode 1 makes this a client; the
			// single active NPC shows that no segment or minion was added.
			Main.dayTime = false;
			Main.netMode = 1;
			NPC npc = Spawn(boss);
			npc.velocity = new Vector2(3f, 0f);
			npc.modNPC.AI();
			Assert.DoesNotContain(Main.projectile, p => p.active);
			Assert.Single(Main.npc, n => n.active);
		}

		[Fact]
		public void CometRiderWaitsOutItsCooldownBetweenFrostWaves()
		{
			Main.rand = new Dice(1);
			Main.dayTime = false;
			NPC npc = Spawn("CometRiderBoss");
			npc.modNPC.AI();
			npc.modNPC.AI();
			// Two ticks give a single frost wave of type 348, and the third tick adds another.
			Assert.Single(Main.projectile, p => p.active && p.type == 348);
			npc.modNPC.AI();
			Assert.Equal(2, Main.projectile.Count(p => p.active && p.type == 348));
		}

		[Theory]
		[InlineData("DerpLordBoss", 177)]
		[InlineData("CGravelordNitoBoss", 77)]
		[InlineData("CometRiderBoss", 127)]
		[InlineData("FableWaspQueenBoss", 176)]
		public void BossesCallTheirMinionWhenTheirCountReachesTen(string boss, int minion)
		{
			Main.rand = new Dice(1);
			Main.dayTime = false;
			NPC npc = Spawn(boss);
			// With the count preset to 8, the call comes on the second tick, and the test expects
			// ai[1] to read 19 afterwards.
			npc.ai[1] = 8f;
			npc.modNPC.AI();
			Assert.False(NPC.AnyNPCs(minion));
			npc.modNPC.AI();
			Assert.True(NPC.AnyNPCs(minion));
			Assert.Equal(19f, npc.ai[1]);
		}

		[Theory]
		[InlineData("CoffinCrackerBoss")]
		[InlineData("CGravelordNitoBoss")]
		[InlineData("CometRiderBoss")]
		[InlineData("TheCrimsonKnightGood")]
		public void TeleportersLandOnlyOnFreeTiles(string boss)
		{
			Main.rand = new Dice(0);
			Main.dayTime = false;
			NPC npc = Spawn(boss);
			// On a die of 0 the target spot is the player minus 150,150, that is 31850,4650. Tile
			// x is 31850/16 rounded down to 1990, and the row is that height plus the NPC's width,
			// over 16. A solid tile there keeps the boss in place; once the tile is cleared, the
			// boss lands on the spot.
			Main.tile[1990, (int)((player.position.Y - 150f + npc.width) / 16f)].type = 1;
			TileDef.solid[1] = true;
			Vector2 spawned = npc.position;
			npc.modNPC.AI();
			Assert.Equal(spawned, npc.position);
			TileDef.solid[1] = false;
			npc.modNPC.AI();
			Assert.Equal(player.position - new Vector2(150f, 150f), npc.position);
		}

		[Theory]
		[InlineData("ChillDragonBoss", 10)]
		[InlineData("ThanatosDragonBoss", 10)]
		[InlineData("CoffinCrackerBoss", 10)]
		[InlineData("CGravelordNitoBoss", 10)]
		[InlineData("WimpytheScarecrowBoss", 10)]
		[InlineData("CometRiderBoss", 10)]
		[InlineData("TheCrimsonKnightGood", 10)]
		[InlineData("DerpLordBoss", 10)]
		[InlineData("TestDummyBoss", 10)]
		[InlineData("FableWaspQueenBoss", 10)]
		[InlineData("LandSharkC", 10)]
		[InlineData("LandSharkLeaderBoss", 10)]
		[InlineData("NarwhalC", 10)]
		[InlineData("CPixiePortal", 10)]
		[InlineData("RougeAntlionCharger", 10)]
		[InlineData("RunawayScorpion", 10)]
		[InlineData("StrayBasilisk", 10)]
		[InlineData("ScarecrowtheInvinsible", 10)]
		[InlineData("OversizedBoneSerpentHeadBoss", 10)]
		[InlineData("EATEROFWORLDSHeadBoss", 180)]
		[InlineData("FortifiedEaterofWorldsHeadBoss", 180)]
		public void BossesFleeWhenTheirTargetIsDead(string boss, int timeLeft)
		{
			Main.rand = new Dice(1);
			Main.dayTime = false;
			NPC npc = Spawn(boss);
			npc.modNPC.AI();
			// While the player lives, timeLeft reads 750; a dead target drops it to 10, or to 180
			// for the two eater heads.
			Assert.Equal(750, npc.timeLeft);
			player.dead = true;
			npc.modNPC.AI();
			Assert.Equal(timeLeft, npc.timeLeft);
		}

		[Fact]
		public void CometRiderLeavesByDay()
		{
			// No dayTime is set here, so the test expects the world after load to be day: the
			// rider gets 60 ticks and moves left at 2.11.
			NPC npc = Spawn("CometRiderBoss");
			npc.modNPC.AI();
			Assert.Equal(60, npc.timeLeft);
			Assert.Equal(-2.11f, npc.velocity.X);
		}

		[Theory]
		[InlineData("ChillDragonBoss", 80)]
		[InlineData("ThanatosDragonBoss", 80)]
		[InlineData("LandSharkC", 40)]
		[InlineData("LandSharkLeaderBoss", 80)]
		[InlineData("NarwhalC", 40)]
		[InlineData("FableWaspQueenBoss", 80)]
		public void SelectFrameStepsThroughTheSheetFacingThePlayer(string boss, int frameHeight)
		{
			NPC npc = Spawn(boss);
			for (int tick = 1; tick <= 16; tick++)
			{
				npc.modNPC.SelectFrame(0);
				// tick%16/4 gives frame 0 for ticks 1 to 3, frame 1 at tick 4, frame 3 for ticks
				// 12 to 15 and frame 0 again at tick 16, so the sheet steps every fourth call
				// through four frames.
				Assert.Equal(tick % 16 / 4 * frameHeight, npc.frame.Y);
			}
			// Spawned to the left of the player it shows -1; moved to 40000, past the player, it
			// shows 1.
			Assert.Equal(-1, npc.spriteDirection);
			npc.position.X = 40000f;
			npc.modNPC.SelectFrame(0);
			Assert.Equal(1, npc.spriteDirection);
		}

		[Theory]
		[InlineData("ChillDragonBoss", "46=3600")]
		[InlineData("CometRiderBoss", "33=3600")]
		[InlineData("NarwhalC", "31=180")]
		[InlineData("EATEROFWORLDSHeadBoss", "32=7200 33=7200")]
		[InlineData("EATEROFWORLDSBody", "32=7200 33=7200")]
		[InlineData("FortifiedEaterofWorldsHeadBoss", "32=3600 33=3600")]
		[InlineData("FortifiedEaterofWorldsBody", "32=3600 33=3600")]
		[InlineData("RougeAntlionCharger", "32=1800")]
		[InlineData("RunawayScorpion", "70=600")]
		[InlineData("StrayBasilisk", "33=1800")]
		public void ContactPutsTheBossDebuffsOnThePlayer(string boss, string buffs)
		{
			// Every roll shows 0; the row lists each buff the contact leaves, as type=time.
			Main.rand = new Dice(0);
			int damage = 40;
			bool crit = false;
			float critChance = 0f;
			Spawn(boss).modNPC.DamagePlayer(player, 1, ref damage, ref crit, ref critChance);
			Assert.Equal(buffs, Buffs());
		}
	}
}
