/*
 * Replaces each shot with ten projectiles whose velocities are scattered widely at random.
 */
using TAPI;
using Terraria;
using Microsoft.Xna.Framework;

namespace IxriVex.Items
{
    public class ChaosStormStaffC : ModItem
    {
        public override bool PreShoot(Player player, Vector2 ShootPos, Vector2 ShootVelocity, int projType, int Damage, float knockback)
        {
            int numProj = 10;
            int rotation = 25; //Projectile spray rotation
            float speed = 10;
            for (int i = 0; i < numProj; i++)
            {
                // Steps of -25 to 25 times 10 can shift each component by up to 250 either way.
                float spdone = ShootVelocity.X + (Main.rand.Next(-rotation, rotation + 1) * speed);
                float spdtwo = ShootVelocity.Y + (Main.rand.Next(-rotation, rotation + 1) * speed);
                Projectile.NewProjectile(ShootPos.X, ShootPos.Y, spdone, spdtwo, projType, Damage, knockback, Main.myPlayer, 0f, 0f);
            }
            // Returning false suppresses the game's own shot.
            return false;
        }
    }
}
