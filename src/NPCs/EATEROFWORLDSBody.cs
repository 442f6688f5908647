/*
 * Runs one follower segment of a chained worm NPC. Each tick it looks up the NPC whose index it
 * holds in ai[1], places itself at a fixed distance from that NPC and turns to face it, or removes
 * itself when that link is broken. The head's spawning code fills ai[1] with the segment in front,
 * so the chain holds together only while each link stays active. Touching a player applies two
 * long buffs. Hits spray dust, and death also scatters a full set of head, body and tail gore.
 */
using System;
using Terraria;
using TAPI;
using Microsoft.Xna.Framework;

namespace IxriVex
{
	public class EATEROFWORLDSBody : ModNPC
	{
		public override void AI()
        {
            bool movable = true;

            // The range test short-circuits before Main.npc is indexed, so a bad link never reads
            // outside the array; an inactive leader also counts as a broken link.
            if (npc.ai[1] < 0f || npc.ai[1] > 200f ||
                !Main.npc[(int)npc.ai[1]].active) movable = false;

			if (!movable)
            {
                // Zero life and inactive together drop the orphaned segment this tick, so it is
                // not left frozen in place.
                npc.life = 0;
                npc.active = false;
                npc.HitEffect(0, 9999);
            }
            else
            {
                NPC leader = Main.npc[(int)npc.ai[1]];

                // Adds a quarter turn to the angle toward the leader: a leader straight to the
                // right gives angle 0 and rotation π/2.
                npc.rotation = npc.DirectionTo(leader.Center).ToRotation() + 
                    (float)(Math.PI / 2);

                // Unit vector from the leader back toward this segment, stretched to 110 × scale;
                // at scale 1, a segment sitting left of its leader ends up 110 pixels to its left.
                Vector2 followVector = npc.DirectionFrom(leader.Center) *
                    110 * npc.scale;
                // Velocity is cleared because the position is set directly below, so that
                // placement is the segment's only movement.
                npc.velocity = Vector2.Zero;
                npc.Center = leader.Center + followVector;
            }
        }

        public override void DamagePlayer(Player p, int hitDir, ref int damage, ref bool crit, ref float critChance)
        {
            // 7200 ticks is two minutes at Terraria's 60 ticks per second.
            p.AddBuff(32, 7200);
            p.AddBuff(33, 7200);
        }

        public override void HitEffect(int hitDirection, double damage, bool isDead)
        {
            int index;
            if (Main.netMode != 2)
            {
                // 5 dust per hit and 20 on death; on death, the even-numbered 10 are drawn at
                // scale 1 and float, and the rest are drawn at 0.5.
                for (int i = 0; i < ((isDead) ? 20 : 5); i++)
                {
                    index = Dust.NewDust(
                        npc.position,
                        npc.width, npc.height, 44,
                        npc.velocity.X * 0.2f,
                        npc.velocity.Y * 0.2f, 100, default(Color), 
                        (isDead && i % 2 == 0) ? 1 : 0.5f);
                    if (isDead && i % 2 == 0)
                    {
                        Main.dust[index].noGravity = true;
                    }
                }
                if (isDead)
                {
                    // Death scatters 16 gores: two head pieces, twelve alternating body pieces and
                    // two tail pieces.
                    Gore.NewGore(npc.position, npc.velocity, 
                        GoreDef.gores["IxriVex:EATEROFWORLDSHeadGore1"]);
                    Gore.NewGore(npc.position, npc.velocity, 
                        GoreDef.gores["IxriVex:EATEROFWORLDSHeadGore2"]);
                    Gore.NewGore(npc.position, npc.velocity, 
                        GoreDef.gores["IxriVex:EATEROFWORLDSBodyGore1"]);
                    Gore.NewGore(npc.position, npc.velocity, 
                        GoreDef.gores["IxriVex:EATEROFWORLDSBodyGore2"]);
                    Gore.NewGore(npc.position, npc.velocity, 
                        GoreDef.gores["IxriVex:EATEROFWORLDSBodyGore1"]);
                    Gore.NewGore(npc.position, npc.velocity, 
                        GoreDef.gores["IxriVex:EATEROFWORLDSBodyGore2"]);
                    Gore.NewGore(npc.position, npc.velocity, 
                        GoreDef.gores["IxriVex:EATEROFWORLDSBodyGore1"]);
                    Gore.NewGore(npc.position, npc.velocity, 
                        GoreDef.gores["IxriVex:EATEROFWORLDSBodyGore2"]);
                    Gore.NewGore(npc.position, npc.velocity, 
                        GoreDef.gores["IxriVex:EATEROFWORLDSBodyGore1"]);
                    Gore.NewGore(npc.position, npc.velocity, 
                        GoreDef.gores["IxriVex:EATEROFWORLDSBodyGore2"]);
                    Gore.NewGore(npc.position, npc.velocity, 
                        GoreDef.gores["IxriVex:EATEROFWORLDSBodyGore1"]);
                    Gore.NewGore(npc.position, npc.velocity, 
                        GoreDef.gores["IxriVex:EATEROFWORLDSBodyGore2"]);
                    Gore.NewGore(npc.position, npc.velocity, 
                        GoreDef.gores["IxriVex:EATEROFWORLDSBodyGore1"]);
                    Gore.NewGore(npc.position, npc.velocity,
                        GoreDef.gores["IxriVex:EATEROFWORLDSBodyGore2"]);
                    Gore.NewGore(npc.position, npc.velocity, 
                        GoreDef.gores["IxriVex:EATEROFWORLDSTailGore1"]);
                    Gore.NewGore(npc.position, npc.velocity, 
                        GoreDef.gores["IxriVex:EATEROFWORLDSTailGore2"]);
                }
            }
        }
	}
}
