/*
 * Uses the mod's summoning items on the test player and checks what they leave behind: which NPCs
 * are active, where they stand, and what chat lines, sounds and dust appeared. Use calls UseItem
 * only when CanUse allows it. A refused item therefore adds nothing to the world beyond what
 * CanUse itself reports. Spawned and Foot read results back from Main.npc. Foot turns an NPC's
 * top-left position back into the point it was placed at, so spawn points can be compared with the
 * player's centre plus an offset.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using TAPI;
using Terraria;
using Xunit;

namespace IxriVex.Tests
{
	public class SummonTests : Host
	{
		Item Use(string name)
		{
			Item item = new Item().SetDefaults(name);
			if (item.modItem.CanUse(player))
			{
				item.modItem.UseItem(player);
			}
			return item;
		}

		NPC[] Spawned()
		{
			return Main.npc.Where(n => n.active).ToArray();
		}

		// Where NewNPC was asked to place the NPC: the middle of its bottom edge.
		static Vector2 Foot(NPC npc)
		{
			// Integer halving means a 15-wide NPC at X 100 gives a foot X of 107.
			return npc.position + new Vector2(npc.width / 2, npc.height);
		}

		[Theory]
		[InlineData("IcySlurpC", "IxriVex:ChillDragonBoss", 1200, -400, "Chill Dragon is not so chilled now!", 0xAF4BFF, "15:0", 59)]
		[InlineData("BeetleFoodC", "IxriVex:DerpLordBoss", 1200, -400, "Derp Lord has arrisen!", 0xAF4BFF, "15:0", -1)]
		[InlineData("CMastersBone", "Vanilla:Skeletron Head", 1200, -400, "Skeletron has awoken!", 0xAF4BFF, "15:0", -1)]
		[InlineData("CTastiestBone", "IxriVex:OversizedBoneSerpentHeadBoss", 1200, -400, "The entire underworld rumbles in its wake.", 0xAF4BFF, "15:0", 57)]
		[InlineData("CWormCommunicator", "IxriVex:FortifiedEaterofWorldsHeadBoss", 1200, -400, "WHO DARES ENTER MY MIND!? I'll show you a piece of It.", 0xF9F909, "15:0", 62)]
		[InlineData("DerpyChallengedCup", "IxriVex:CometRiderBoss", 1200, -400, "Comet Rider accepted your challenge!", 0xAF4BFF, "15:0", 59)]
		[InlineData("DragonBloodChaliceC", "IxriVex:ThanatosDragonBoss", 1200, -400, "Thanatos Dragon has awoken!", 0xAF4BFF, "15:0", 60)]
		[InlineData("ExpiredPotato", "IxriVex:HyperBuddy", 1200, -400, "Hyper Buddy is hyper!", 0xAF4BFF, "15:0", -1)]
		[InlineData("EyeOfDeathC", "IxriVex:CGravelordNitoBoss", 1200, -400, "Prepare to die.", 0xAF4BFF, "15:0", 60)]
		[InlineData("GlassEyeC", "IxriVex:CoffinCrackerBoss", 1200, -400, "Coffin Cracker has awoken!", 0xAF4BFF, "15:0", 60)]
		[InlineData("GrannySmithC", "IxriVex:TumbleweedBoss", 1200, -400, "In its eyes, the world must burn.", 0xAF4BFF, "15:0", 61)]
		[InlineData("HelmofaKnightC", "IxriVex:TheBlackKnightBoss", 1200, -400, "The Black Knight has arrived!", 0xAF4BFF, "7:0", 155)]
		[InlineData("TerminateButton", "IxriVex:QuadCannonBoss", 0, -400, "Quad Cannon deployed.", 0xF9F909, "7:0", 63)]
		[InlineData("MaskOfTheChildC", "IxriVex:CPinwheelBoss", 1200, -400, "Pinwheel has awoken!", 0xAF4BFF, "15:0", 60)]
		[InlineData("MechanicalPotato", "IxriVex:TestDummyBoss", 1200, -400, "Test Dummy deployed.", 0xAF4BFF, "15:0", 60)]
		[InlineData("MechanicalPotatoII", "IxriVex:SwordPlayBoss", 1200, -400, "Sword Play deployed.", 0xAF4BFF, "15:0", 60)]
		[InlineData("MiniPylonC", "IxriVex:ProtossCarrierBoss", 1200, -400, "Carrier has arrived.", 0xAF4BFF, "15:0", 59)]
		[InlineData("RedKnightHelmC", "IxriVex:TheCrimsonKnightBoss", 1200, -400, "Crimson Knight has arrived!", 0xAF4BFF, "2:0", 5)]
		[InlineData("RedKnightHelmCGood", "IxriVex:TheCrimsonKnightGood", 1200, -400, "Alright let's do this!", 0xF9F909, "2:0", 5)]
		[InlineData("SacrificialMeatCake", "Vanilla:Wall of Flesh", 1400, 0, "Wall of Flesh has awoken!", 0xAF4BFF, "15:0", 5)]
		[InlineData("SugarCubeC", "IxriVex:SugarOverdoseFairyBoss", 1200, -400, "Sugar Overdose Fairy has awoken!", 0xAF4BFF, "15:0", 72)]
		[InlineData("YummyApplePie", "IxriVex:FableWaspQueenBoss", 1200, -400, "Fabled Wasp Queen has awoken!", 0xAF4BFF, "15:0", 44)]
		[InlineData("CSlimeCrown", "Vanilla:King Slime", 1200, -400, null, 0, "15:0", -1)]
		[InlineData("StrandsofHay", "IxriVex:WimpytheScarecrowBoss", 1200, -400, "Wimpy the Scarecrow has awoken!", 0xAF4BFF, "15:0", -1)]
		[InlineData("PixiePortalStaff", "IxriVex:CPixiePortal", -5, -15, null, 0, null, 57)]
		public void SummoningItemSpawnsItsBossBesideThePlayer(string name, string boss, int dx, int dy, string chat, int rgb, string sound, int dust)
		{
			Main.rand = new Dice(0);
			Main.dayTime = false;
			// Night and all four zones at once let one setup serve every row, whatever time or
			// biome its item asks for.
			player.zone["Surface"] = player.zone["Desert"] = player.zone["Jungle"] = player.zone["Hell"] = true;
			Use("IxriVex:" + name);

			NPC spawned = Assert.Single(Spawned());
			Assert.Equal(NPCDef.byName[boss].type, spawned.type);
			// The player's centre is truncated to int before the offset is added. For example, a
			// centre X of 500.5 with dx 1200 expects the foot at X 1700.
			Assert.Equal(new Vector2((int)player.Center.X + dx, (int)player.Center.Y + dy), Foot(spawned));
			Assert.Equal(chat, Main.chatLine.SingleOrDefault()?.text);
			// Packs each line's colour as 0xRRGGBB to compare it with the rgb column. With no chat
			// line, SingleOrDefault gives 0, which matches the rows whose chat is null.
			Assert.Equal(rgb, Main.chatLine.Select(l => l.color.R << 16 | l.color.G << 8 | l.color.B).SingleOrDefault());
			Assert.Equal(sound, Main.playedSounds.SingleOrDefault());
			// Rows with dust -1 expect no matching dust. Every other row expects exactly 15
			// gravity-free dust particles of its type.
			Assert.Equal(dust < 0 ? 0 : 15, Main.dust.Count(d => d.active && d.type == dust && d.noGravity));
		}

		[Fact]
		public void AncientSharkSlabWakesTwelveLandSharksAndTheirLeader()
		{
			player.zone["Desert"] = true;
			Use("IxriVex:AncientSharkSlab");
			NPC[] sharks = Spawned();
			Assert.Equal(12, sharks.Count(n => n.type == Type("IxriVex:LandSharkC")));
			// Only the leader's foot is checked. The 12 LandSharkC plus the leader make the 13
			// named in the chat line.
			Assert.Equal(new Vector2((int)player.Center.X - 1200, (int)player.Center.Y + 1000), Foot(sharks.Single(n => n.type == Type("IxriVex:LandSharkLeaderBoss"))));
			Assert.Equal("13 Land Sharks have awoken!", Main.chatLine.Single().text);
		}

		[Fact]
		public void MerrymakingHornCallsTheFourteenVanillaBossesAtNightOnly()
		{
			Use("IxriVex:MerrymakingHorn");
			Assert.Empty(Spawned());
			Main.dayTime = false;
			Use("IxriVex:MerrymakingHorn");
			// The expected array fixes the order of the types as well as which ones appear.
			// Spawned keeps Main.npc slot order.
			Assert.Equal(new[] { 50, 4, 13, 266, 222, 35, 125, 126, 134, 127, 262, 245, 370, 346 }, Spawned().Select(n => n.type));
			Assert.Equal("Let the merrymaking begin.", Main.chatLine.Single().text);
			Assert.Empty(Main.playedSounds);
		}

		[Fact]
		public void CanUseRefusesOutsideTheBiomeByDayOrWhileTheBossLives()
		{
			player.zone["Surface"] = true;
			Use("IxriVex:GlassEyeC");
			Assert.Single(Spawned());
			// The spawned boss is deactivated so that the next refusal can only come from the
			// surface check.
			Main.npc[0].active = false;
			player.zone["Surface"] = false;
			Use("IxriVex:GlassEyeC");
			Assert.Empty(Spawned());
			Assert.Equal(new Color(255, 0, 0), Main.chatLine.Last().color);
			Assert.Equal("Item can only be used in the surface.", Main.chatLine.Last().text);

			Use("IxriVex:EyeOfDeathC");
			Assert.Equal("Item can only be used at night.", Main.chatLine.Last().text);
			Use("IxriVex:SacrificialMeatCake");
			Assert.Empty(Spawned());
			// The first GlassEyeC use and the two refusals already account for three lines.
			// SacrificialMeatCake's refusal must therefore add no chat line.
			Assert.Equal(3, Main.chatLine.Count);

			player.zone["Hell"] = true;
			NPC.NewNPC(0, 0, "IxriVex:OversizedBoneSerpentHeadBoss");
			// A living bone serpent head blocks CTastiestBone but not SacrificialMeatCake, which
			// passes now that the player is in Hell.
			Assert.False(new Item().SetDefaults("IxriVex:CTastiestBone").modItem.CanUse(player));
			Assert.True(new Item().SetDefaults("IxriVex:SacrificialMeatCake").modItem.CanUse(player));
		}

		[Fact]
		public void ClientMakesOnlySoundAndDustAndServerOnlySpawns()
		{
			Main.dayTime = false;
			// As a client (netMode 1), the use must play its sound and make its 15 dust but spawn
			// and announce nothing. As a server (netMode 2), below, it must do the reverse.
			Main.netMode = 1;
			Use("IxriVex:IcySlurpC");
			Assert.Empty(Spawned());
			Assert.Empty(Main.chatLine);
			Assert.Single(Main.playedSounds);
			Assert.Equal(15, Main.dust.Count(d => d.active));

			Main.netMode = 2;
			Main.ResetWorld();
			Main.dayTime = false;
			Use("IxriVex:IcySlurpC");
			Assert.Single(Spawned());
			Assert.Empty(Main.playedSounds);
			Assert.Equal(0, Main.dust.Count(d => d.active));
		}
	}
}
