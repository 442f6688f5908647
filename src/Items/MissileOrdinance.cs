/*
 * Each Effects call gives the local player a 1 in 250 chance to spawn a motionless, 100-damage
 * vanilla missile at their position.
 */
using TAPI;

using Terraria;


namespace IxriVex.Items
{
    public class MissileOrdinance : ModItem
    {
        public override void Effects(Player p)
        {
            if (p.whoAmI == Main.myPlayer && Main.rand.Next(250) == 0)
                Projectile.NewProjectile(p.position.X, p.position.Y, 0, 0, ProjDef.byName["Vanilla:Missile"].type, 100, 0, p.whoAmI, 0, 0);
        }
    }
}
