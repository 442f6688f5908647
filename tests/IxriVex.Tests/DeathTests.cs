/*
 * Checks what mod NPCs do when struck: the dust each hit sprays, the gores and chat line a death
 * leaves, the death sounds, and how the eater bosses pass from one form to the next. It also
 * checks how a worm's body passes its wounds to the head. Each NPC is spawned at 1000,1000 by its
 * mod name.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using TAPI;
using Terraria;
using Xunit;

namespace IxriVex.Tests
{
	public class DeathTests : Host
	{
		NPC Spawn(string name)
		{
			return Main.npc[NPC.NewNPC(1000, 1000, "IxriVex:" + name)];
		}

		[Theory]
		[InlineData("ChillDragonBoss", 5, 4, "Chill Dragon has been defeated!")]
		[InlineData("ThanatosDragonBoss", 5, 4, "Thanatos Dragon has been defeated!")]
		[InlineData("CoffinCrackerBoss", 5, 4, "Coffin Cracker has been defeated!")]
		[InlineData("CGravelordNitoBoss", 5, 4, "Gravelord Nito has been defeated.")]
		[InlineData("WimpytheScarecrowBoss", 5, 4, "Wimpy the Scarecrow has been defeated!")]
		[InlineData("CometRiderBoss", 0, 0, "Comet Rider has been defeated!")]
		[InlineData("DerpLordBoss", 5, 4, "Derp Lord has been defeated!")]
		[InlineData("TestDummyBoss", 5, 4, "Test Dummy has been defeated!")]
		[InlineData("FableWaspQueenBoss", 5, 4, "Fabled Wasp Queen has been defeated!")]
		[InlineData("LandSharkC", 5, 4, "Land Shark has been defeated.")]
		[InlineData("LandSharkLeaderBoss", 5, 4, "Land Shark Leader has been defeated.")]
		[InlineData("OversizedBoneSerpentHeadBoss", 5, 1, "Oversized Bone Serpent has been defeated!")]
		[InlineData("EATEROFWORLDSHeadBoss", 5, 16, "The Grand Eater of Worlds, along with your brain cells has been killed!")]
		[InlineData("FortifiedEaterofWorldsHeadBoss", 5, 16, "No...no! This cannot be! I'm the EATER OF WORLDS!")]
		[InlineData("FortifiedEaterofWorldsBody", 5, 16, "Fortified Eater of Worlds has been defeated!")]
		[InlineData("HeadofEaterofWorld", 5, 0, "It's not too late to quit your game now.")]
		[InlineData("TheCrimsonKnightGood", 5, 4, null)]
		[InlineData("NarwhalC", 5, 4, null)]
		[InlineData("RougeAntlionCharger", 5, 4, null)]
		[InlineData("RunawayScorpion", 5, 5, null)]
		[InlineData("StrayBasilisk", 5, 4, null)]
		[InlineData("ScarecrowtheInvinsible", 5, 4, null)]
		[InlineData("CPixiePortal", 5, 0, null)]
		[InlineData("CBuddy", 5, 4, null)]
		public void HitsSprayDustAndDeathsLeaveGoresAndTheirDefeatLine(string name, int hitDust, int gores, string line)
		{
			NPC npc = Spawn(name);
			// A 10-damage strike only wounds, so it must post no chat line; the 9999 strike below
			// then kills.
			npc.StrikeNPC(10, 0f, 1);
			Assert.Equal(hitDust, Main.dust.Count(d => d.active));
			Assert.Empty(Main.chatLine);
			npc.StrikeNPC(9999, 0f, 1);
			Assert.False(npc.active);
			Assert.Equal(gores, Main.gore.Count(g => g.active));
			// With hitDust 0, as for the Comet Rider, this bound is 0 and holds whatever the death
			// sprays.
			Assert.True(Main.dust.Count(d => d.active) >= hitDust * 5, "a death sprays 20 more dust than the hit's 5");
			// SingleOrDefault gives null when no line was posted, which the null rows expect, and
			// throws if two lines were posted.
			Assert.Equal(line, Main.chatLine.SingleOrDefault()?.text);
		}

		[Fact]
		public void FortifiedEaterFallsToItsHeadThenToTheGrandEater()
		{
			// The head's death must leave exactly one active NPC, the next form, and that one's
			// death must leave the grand eater alone.
			Spawn("FortifiedEaterofWorldsHeadBoss").StrikeNPC(9999, 0f, 1);
			NPC head = Main.npc.Single(n => n.active);
			Assert.Equal(Type("IxriVex:HeadofEaterofWorld"), head.type);
			head.StrikeNPC(9999, 0f, 1);
			Assert.Equal(Type("IxriVex:EATEROFWORLDSHeadBoss"), Main.npc.Single(n => n.active).type);
		}

		[Fact]
		public void StrikesPlayTheirSoundsAndLeaveTheDeadAlone()
		{
			NPC lord = Spawn("DerpLordBoss");
			lord.StrikeNPC(50, 0f, 1);
			// A strike of 50 takes 40 from life, and a wound plays no sound; only the death plays
			// its two.
			Assert.Equal(lord.lifeMax - 40, lord.life);
			Assert.Empty(Main.playedSounds);
			lord.StrikeNPC(9999, 0f, 1);
			Assert.Equal(new[] { "3:1", "4:18" }, Main.playedSounds);
			// Striking the dead lord again, or a vanilla NPC of type 4, returns 0 and adds no
			// sound or chat line.
			Assert.Equal(0.0, lord.StrikeNPC(9999, 0f, 1));
			Assert.Equal(0.0, Main.npc[NPC.NewNPC(1000, 1000, 4)].StrikeNPC(9999, 0f, 1));
			Assert.Equal(2, Main.playedSounds.Count);
			Assert.Single(Main.chatLine);
		}

		[Fact]
		public void StrikesOnAWormsBodyWoundAndKillItsHead()
		{
			Main.rand = new Dice(1);
			NPC head = Spawn("FortifiedEaterofWorldsHeadBoss");
			// One AI tick on a die of 1 spawns the body, whose index the head keeps in ai[0].
			head.modNPC.AI();
			NPC body = Main.npc[(int)head.ai[0]];
			body.StrikeNPC(100, 0f, 1);
			// A strike of 100 on the body costs the head 90, so body hits come off the head's
			// life. Killing the body ends the head and brings the next form, not the grand eater.
			Assert.Equal(head.lifeMax - 90, head.life);
			body.StrikeNPC(9999, 0f, 1);
			Assert.False(head.active);
			Assert.Equal("No...no! This cannot be! I'm the EATER OF WORLDS!", Main.chatLine.Single().text);
			Assert.True(NPC.AnyNPCs(Type("IxriVex:HeadofEaterofWorld")));
			Assert.False(NPC.AnyNPCs(Type("IxriVex:EATEROFWORLDSHeadBoss")));
		}
	}
}
