/*
 * Every call to the item's use effects gives the player buff type 86 for 600 ticks.
 */
using Terraria;
using Terraria.ID;
using TAPI;

using Color = Microsoft.Xna.Framework.Color;
using Rectangle = Microsoft.Xna.Framework.Rectangle;
using CM = IxriVex.IxriVex;

namespace IxriVex.Items {
	public class DungeonCleaverC : ModItem {
		public override void UseItemEffects(Player player, Rectangle rectangle) {
			player.AddBuff(86, 600, true);
		}
	}
}
