/*
 * Turns every shot into six projectiles, with each velocity component nudged at random.
 */
using TAPI;
using Terraria;
using Microsoft.Xna.Framework;

namespace IxriVex.Items
{
    public class PixiePunchScepterC : ModItem
    {
        public override bool PreShoot(Player player, Vector2 ShootPos, Vector2 ShootVelocity, int projType, int Damage, float knockback)
        {
            int numProj = 6;
            int rotation = 2; //Projectile spray rotation
            float speed = 1.5f;
            for (int i = 0; i < numProj; i++)
            {
                // Offsets are -2 to 2 steps of 1.5, so each component moves by -3, -1.5, 0, 1.5 or
                // 3.
                float spread = ShootVelocity.X + (Main.rand.Next(-rotation, rotation + 1) * speed);
                float spreadtwo = ShootVelocity.Y + (Main.rand.Next(-rotation, rotation + 1) * speed);
                Projectile.NewProjectile(ShootPos.X, ShootPos.Y, spread, spreadtwo, projType, Damage, knockback, Main.myPlayer, 0f, 0f);
            }
            // Returning false keeps the game's own shot from firing.
            return false;
        }
    }
}
