/*
 * While held, swaps the shared Main.chain3Texture to the IxriVex:CBoneSerpentSword gore image.
 */
using TAPI;
using Terraria;
using IxriVex.Projectiles;

namespace IxriVex.Items
{
    public class BoneSerpentHilt : ModItem
    {
        public override void HoldStyle(Player P)
        {
            Main.chain3Texture = Main.goreTexture[GoreDef.gores["IxriVex:CBoneSerpentSword"]];
        }
    }
}
