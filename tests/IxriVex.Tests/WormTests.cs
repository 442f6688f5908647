/*
 * Places the mod's worm bosses and segments in Main.npc and checks how the segments link, follow
 * their leader and die with it. Each link is held in a segment's ai array and realLife. ai[0]
 * points to the next segment back, ai[1] to the segment ahead, and ai[2] and realLife to the head.
 * All four fields must stay consistent along the chain.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using TAPI;
using Terraria;
using Xunit;

namespace IxriVex.Tests
{
	public class WormTests : Host
	{
		NPC[] Segments(NPC head)
		{
			// Every active NPC except the head counts as a segment, so each test expects Main.npc
			// to hold nothing else.
			return Main.npc.Where(n => n.active && n != head).ToArray();
		}

		[Theory]
		[InlineData("EATEROFWORLDSHeadBoss", "IxriVex:EATEROFWORLDSBody", "IxriVex:EATEROFWORLDSTail", 30)]
		[InlineData("FortifiedEaterofWorldsHeadBoss", "IxriVex:FortifiedEaterofWorldsBody", "IxriVex:FortifiedEaterofWorldsTail", 30)]
		[InlineData("OversizedBoneSerpentHeadBoss", "IxriVex:OversizedBoneSerpentBody", "IxriVex:OversizedBoneSerpentTail", 19)]
		public void WormHeadsGrowTheirLinkedBodyOnTheFirstTickOnly(string head, string body, string tail, int bodies)
		{
			Main.rand = new Dice(1);
			NPC worm = Main.npc[NPC.NewNPC(1000, 1000, "IxriVex:" + head)];
			worm.modNPC.AI();
			// The second AI call must not grow a second body, so the counts below match a single
			// growth.
			worm.modNPC.AI();
			NPC[] segments = Segments(worm);
			Assert.Equal(bodies, segments.Count(n => n.type == Type(body)));
			Assert.Equal(tail, NPCDef.byType[segments.Single(n => n.type != Type(body)).type].name);
			NPC ahead = worm;
			// The chain must follow slot order: each segment's leader is the one in the previous
			// slot, starting from the head.
			foreach (NPC segment in segments)
			{
				Assert.Equal(segment.whoAmI, (int)ahead.ai[0]);
				Assert.Equal(ahead.whoAmI, (int)segment.ai[1]);
				Assert.Equal(worm.whoAmI, (int)segment.ai[2]);
				Assert.Equal(worm.whoAmI, segment.realLife);
				ahead = segment;
			}
		}

		// The tick after the head grows its body: each segment's AI runs in slot order, as Terraria's loop runs them.
		[Theory]
		[InlineData("EATEROFWORLDSHeadBoss", 110f, 64f)]
		[InlineData("FortifiedEaterofWorldsHeadBoss", 64f, 64f)]
		public void SegmentsFollowTheirLeaderAtTheirSpacing(string head, float body, float tail)
		{
			Main.rand = new Dice(1);
			NPC worm = Main.npc[NPC.NewNPC(1000, 1000, "IxriVex:" + head)];
			worm.modNPC.AI();
			NPC[] segments = Segments(worm);
			foreach (NPC segment in segments)
			{
				segment.modNPC.AI();
			}
			foreach (NPC segment in segments)
			{
				Vector2 behind = segment.Center - Main.npc[(int)segment.ai[1]].Center;
				// Each segment sits at its spacing from its leader, checked to three decimals. For
				// example, 110 for an EATEROFWORLDS body and 64 for its tail.
				Assert.Equal(segment == segments.Last() ? tail : body, behind.Length(), 3);
				// Rotation points toward the leader plus a quarter turn. Both sides are wrapped so
				// that equal angles compare equal across the ±π boundary.
				Assert.Equal(MathHelper.WrapAngle((-behind).ToRotation() + MathHelper.PiOver2), MathHelper.WrapAngle(segment.rotation), 3);
				Assert.Equal(Vector2.Zero, segment.velocity);
			}
		}

		[Theory]
		[InlineData("EATEROFWORLDSBody", 16)]
		[InlineData("EATEROFWORLDSTail", 16)]
		[InlineData("FortifiedEaterofWorldsBody", 16)]
		[InlineData("FortifiedEaterofWorldsTail", 16)]
		[InlineData("OversizedBoneSerpentBody", 1)]
		[InlineData("OversizedBoneSerpentTail", 1)]
		public void SegmentsDieWithTheirLeader(string name, int gores)
		{
			Main.rand = new Dice(1);
			NPC leader = Main.npc[NPC.NewNPC(1000, 1000, 4)];
			NPC segment = Main.npc[NPC.NewNPC(1000, 1200, "IxriVex:" + name)];
			segment.ai[1] = leader.whoAmI;
			leader.active = false;
			segment.modNPC.AI();
			Assert.False(segment.active);
			Assert.Equal(0, segment.life);
			Assert.Equal(gores, Main.gore.Count(g => g.active));
			// Dying sets life to 0 and leaves 20 dust at the segment's position plus the row's
			// number of gores.
			Assert.Equal(20, Main.dust.Count(d => d.active && d.position == segment.position));
		}

		[Fact]
		public void BoneSerpentTailSpitsOutABoneSerpentWhenItsCountReachesTen()
		{
			Main.rand = new Dice(1);
			NPC leader = Main.npc[NPC.NewNPC(1000, 1000, 4)];
			NPC tail = Main.npc[NPC.NewNPC(1200, 1000, "IxriVex:OversizedBoneSerpentTail")];
			tail.ai[1] = leader.whoAmI;
			for (int tick = 1; tick < 10; tick++)
			{
				tail.modNPC.AI();
			}
			Assert.False(NPC.AnyNPCs(39));
			tail.modNPC.AI();
			NPC serpent = Main.npc.Single(n => n.active && n.type == 39);
			Assert.Equal(-8f, serpent.velocity.Y);
			// The serpent leaves with Y velocity -8. After the tenth call, the tail's ai[0] reads
			// 9.
			Assert.Equal(9f, tail.ai[0]);
			Assert.Equal(1, tail.spriteDirection);
		}
	}
}
