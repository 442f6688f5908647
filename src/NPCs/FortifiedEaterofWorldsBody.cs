/*
 * Places a body segment behind the NPC in its ai[1] slot and removes it if that NPC is gone. It
 * uses the same follow rule as the tail segments, but without a dust trail. Touching it applies
 * two buffs to the player. Its loot hook posts a chat line and spawns a named NPC at its position.
 * HitEffect gives dust on every hit and a complete gore set on death.
 */
using Microsoft.Xna.Framework;
using TAPI;
using Terraria;

namespace IxriVex
{
	public class FortifiedEaterofWorldsBody : ModNPC
	{

		public override void AI()
		{
            int parentSlot = 1;
            bool noParent = false;
            // Out-of-range slots (below 0 or above 200) are rejected before Main.npc is indexed,
            // and an inactive parent is treated the same.
            if (base.npc.ai[parentSlot] < 0f || base.npc.ai[parentSlot] > 200f || !Main.npc[(int)base.npc.ai[parentSlot]].active)
            {
                noParent = true;
            }
            if (!noParent)
            {
                NPC parent = Main.npc[(int)base.npc.ai[parentSlot]];
                base.npc.rotation = base.npc.DirectionTo(parent.Center).ToRotation() + MathHelper.PiOver2;
                // Centers stay 64 × scale pixels apart, along the line out from the parent: with
                // scale 1 and the parent straight above, this segment sits 64 pixels below it.
                float spacing = 64f * base.npc.scale;
                Vector2 offset = base.npc.DirectionFrom(parent.Center) * spacing;
                base.npc.velocity = Vector2.Zero;
                base.npc.Center = parent.Center + offset;
            }
            else
            {
                // A parentless segment is removed at once: life 0, inactive, then the NPC hit
                // effect with damage 9999.
                base.npc.life = 0;
                base.npc.active = false;
                base.npc.HitEffect(0, 9999.0);
            }
   		}

			public override void HitEffect(int hitDirection, double damage, bool isDead)
			{

				// Visual only, so skipped on the dedicated server (netMode 2). It uses dust type
				// 18: 5 per hit and 20 on death, with every other death dust scaled to 3 and freed
				// from gravity.
				if (Main.netMode != 2)
				{
					for (int i = 0; i < (isDead ? 20 : 5); i++)
					{
						int dust = Dust.NewDust(base.npc.position, base.npc.width, base.npc.height, 18, base.npc.velocity.X * 0.2f, base.npc.velocity.Y * 0.2f, 100, default(Color), (isDead && i % 2 == 0) ? 3f : 1f);
						if (isDead && i % 2 == 0)
						{
							Main.dust[dust].noGravity = true;
						}
					}
					// The death gore is the whole worm's set (2 head, 12 body, 2 tail) even though
					// only this segment died.
					if (isDead)
					{
                        Gore.NewGore(base.npc.position, base.npc.velocity, GoreDef.gores["IxriVex:FortifiedEaterofWorldsHeadGore1"], 1f);
                        Gore.NewGore(base.npc.position, base.npc.velocity, GoreDef.gores["IxriVex:FortifiedEaterofWorldsHeadGore2"], 1f);
                        Gore.NewGore(base.npc.position, base.npc.velocity, GoreDef.gores["IxriVex:FortifiedEaterofWorldsBodyGore1"], 1f);
						Gore.NewGore(base.npc.position, base.npc.velocity, GoreDef.gores["IxriVex:FortifiedEaterofWorldsBodyGore2"], 1f);
						Gore.NewGore(base.npc.position, base.npc.velocity, GoreDef.gores["IxriVex:FortifiedEaterofWorldsBodyGore1"], 1f);
						Gore.NewGore(base.npc.position, base.npc.velocity, GoreDef.gores["IxriVex:FortifiedEaterofWorldsBodyGore2"], 1f);
						Gore.NewGore(base.npc.position, base.npc.velocity, GoreDef.gores["IxriVex:FortifiedEaterofWorldsBodyGore1"], 1f);
						Gore.NewGore(base.npc.position, base.npc.velocity, GoreDef.gores["IxriVex:FortifiedEaterofWorldsBodyGore2"], 1f);
						Gore.NewGore(base.npc.position, base.npc.velocity, GoreDef.gores["IxriVex:FortifiedEaterofWorldsBodyGore1"], 1f);
						Gore.NewGore(base.npc.position, base.npc.velocity, GoreDef.gores["IxriVex:FortifiedEaterofWorldsBodyGore2"], 1f);
						Gore.NewGore(base.npc.position, base.npc.velocity, GoreDef.gores["IxriVex:FortifiedEaterofWorldsBodyGore1"], 1f);
						Gore.NewGore(base.npc.position, base.npc.velocity, GoreDef.gores["IxriVex:FortifiedEaterofWorldsBodyGore2"], 1f);
                        Gore.NewGore(base.npc.position, base.npc.velocity, GoreDef.gores["IxriVex:FortifiedEaterofWorldsBodyGore1"], 1f);
                        Gore.NewGore(base.npc.position, base.npc.velocity, GoreDef.gores["IxriVex:FortifiedEaterofWorldsBodyGore2"], 1f);
                        Gore.NewGore(base.npc.position, base.npc.velocity, GoreDef.gores["IxriVex:FortifiedEaterofWorldsTailGore1"], 1f);
						Gore.NewGore(base.npc.position, base.npc.velocity, GoreDef.gores["IxriVex:FortifiedEaterofWorldsTailGore2"], 1f);
					}

				}
			}

		/// <summary>
		/// Both buffs last 3600 ticks, one minute at 60 ticks per second, and are applied on every
		/// contact hit. Damage and crit are left unchanged.
		/// </summary>
		public override void DamagePlayer(Player p, int hitDir, ref int damage, ref bool crit, ref float critChance)
		{
			// Slow
			p.AddBuff(32, 3600, false);
			// Weak
			p.AddBuff(33, 3600, false);
		}

		/// <summary>
		/// Posts the defeat line in RGB (175, 75, 255), then spawns the NPC named
		/// EATEROFWORLDSHeadBoss at this segment's top-left corner.
		/// </summary>
		public override void PostNPCLoot()
		{
			Main.NewText("Fortified Eater of Worlds has been defeated!", 175, 75, 255, false);
		
				NPC.NewNPC((int)base.npc.position.X, (int)base.npc.position.Y, "IxriVex:EATEROFWORLDSHeadBoss", 0);

		}
		}

	}
