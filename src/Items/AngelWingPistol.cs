/*
 * Gives this gun a one-in-two chance to save ammo: ConsumeAmmo returns true, so ammo is spent,
 * only when Next(2) rolls 0.
 */
using Terraria;
using Terraria.ID;
using TAPI;

using Color = Microsoft.Xna.Framework.Color;
using Rectangle = Microsoft.Xna.Framework.Rectangle;
using CM = IxriVex.IxriVex;

namespace IxriVex.Items {
	public class AngelWingPistol : ModItem {
		public override bool ConsumeAmmo(Player p) {
			if(Main.rand.Next(2) != 0) return false;
			return true;
		}
	}
}
