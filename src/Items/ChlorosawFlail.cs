/*
 * While held, sets the shared Main.chain3Texture to the IxriVex:ChloroSawChain gore image.
 */
using TAPI;

using Terraria;

namespace IxriVex.Items
{
    public class ChlorosawFlail : ModItem
    {
        public override void HoldStyle(Player P)
        {
            Main.chain3Texture = Main.goreTexture[GoreDef.gores["IxriVex:ChloroSawChain"]];
        }
    }
}
