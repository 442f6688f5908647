/*
 * After every item check, clears the shared Main.projPet flag for the IxriVex:JunkChomper
 * projectile type whenever it is set.
 */
using Terraria;
using Terraria.ID;
using TAPI;

using Color = Microsoft.Xna.Framework.Color;
using Rectangle = Microsoft.Xna.Framework.Rectangle;
using CM = IxriVex.IxriVex;

namespace IxriVex.Items {
	public class ScrapMetalStaff : ModItem {
		public override void PostItemCheck(Player player) {
			if(Main.projPet[ProjDef.byName["IxriVex:JunkChomper"].type]) {
				Main.projPet[ProjDef.byName["IxriVex:JunkChomper"].type] = false;
			}
		}
	}
}
