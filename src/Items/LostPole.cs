/*
 * While fishing with this pole, any catch other than the quest fish has a one-in-four chance of
 * being swapped for item type 2335.
 */
using Terraria;
using Terraria.ID;
using TAPI;

using Color = Microsoft.Xna.Framework.Color;
using Rectangle = Microsoft.Xna.Framework.Rectangle;
using CM = IxriVex.IxriVex;
namespace IxriVex.Items {
	public class LostPole : ModItem {
		public override void OnFishSelected(Player player, Item fishingRod, Item bait, int liquidType, int poolCount, int worldLayer, int questFish, ref int caughtType) {

			// Quest fish are never replaced; rolls 1 to 3 keep the catch, and only a 0 overrides
			// it.
			if(caughtType == questFish || Main.rand.Next(4) != 0) return;
			caughtType = 2335;
		}

	}
}
