/*
 * Raises ranged damage 12 percent and sets the ammo-saving flag.
 */
using Terraria;
using Terraria.ID;
using TAPI;
using Microsoft.Xna.Framework;

namespace IxriVex.Items
{
	public class JawBoneHeadpiece : ModItem
	{
		public override void Effects(Player p)
		{
			p.rangedDamage += 0.12f;
			p.ammoCost75 = true;
		}
	}
}
