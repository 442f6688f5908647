/*
 * Small defense and speed gain, and strips two named debuffs every time the effects run.
 */
using Terraria;
using Terraria.ID;
using TAPI;
using Microsoft.Xna.Framework;

namespace IxriVex.Items
{
	public class CGasMask : ModItem
	{
        public override void Effects(Player p) {
            p.statDefense++;
            p.moveSpeed += 0.05f;
            // Clearing happens on every call, so these debuffs cannot persist while the item's
            // effects are applied.
            p.ClearBuff("Poisoned");
            p.ClearBuff("Venom");
        }
	}
}
