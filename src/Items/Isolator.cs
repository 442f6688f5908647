/*
 * Every hit adds half of the target's defense to the damage, rounded down by integer division, so
 * defense 21 gives +10.
 */
using Terraria;
using Terraria.ID;
using TAPI;

using Color = Microsoft.Xna.Framework.Color;
using Rectangle = Microsoft.Xna.Framework.Rectangle;
using CM = IxriVex.IxriVex;

namespace IxriVex.Items {
	public class Isolator : ModItem {
		public override void DamageNPC(Player owner, NPC npc, int hitDir, ref int damage, ref float knockback, ref bool crit, ref float critMult) {
			damage += (npc.defense / 2);
		}
	}
}
