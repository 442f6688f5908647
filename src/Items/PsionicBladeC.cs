/*
 * Sheds white dust while swinging and triples hit damage unless one of four named IxriVex bosses
 * is alive anywhere in the world.
 */
using Terraria;
using Terraria.ID;
using TAPI;

using Color = Microsoft.Xna.Framework.Color;
using Rectangle = Microsoft.Xna.Framework.Rectangle;
using CM = IxriVex.IxriVex;

namespace IxriVex.Items {
	public class PsionicBladeC : ModItem {
		public override void UseItemEffects(Player player, Rectangle rectangle) {
			int USE = Dust.NewDust(new Microsoft.Xna.Framework.Vector2(rectangle.X, rectangle.Y), rectangle.Width, rectangle.Height,68, player.velocity.X * 0.2f + player.direction * 3, player.velocity.Y * 0.2f, 100, Color.White,0.8f);
			Main.dust[USE].noGravity = true;
		}
		public override void DamageNPC(Player owner, NPC npc, int hitDir, ref int damage, ref float knockback, ref bool crit, ref float critMult) {
			// If any of these bosses exists, damage stays unchanged; each NPC type is looked up by
			// name on every hit.
			if(NPC.AnyNPCs(NPCDef.byName["IxriVex:TestDummyBoss"].type) || NPC.AnyNPCs(NPCDef.byName["IxriVex:CGravelordNitoBoss"].type) || NPC.AnyNPCs(NPCDef.byName["IxriVex:QuadCannonBoss"].type)||NPC.AnyNPCs(NPCDef.byName["IxriVex:SwordPlayBoss"].type)) return;
			// Otherwise damage triples before knockback and crit are applied, so a 40-damage hit
			// becomes 120.
			damage = damage * 3;
		}
	}
}
