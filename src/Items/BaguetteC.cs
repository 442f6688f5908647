/*
 * Replaces the normal shot with a small random spray, and adds orange dust while swinging.
 */
using TAPI;

using Terraria;
using Microsoft.Xna.Framework;

namespace IxriVex.Items
{
    public class BaguetteC : ModItem
    {
        public override bool PreShoot(Player player, Vector2 ShootPos, Vector2 ShootVelocity, int projType, int Damage, float knockback)
        {
            int numProj = 3;
            int rotation = 2; //Projectile spray rotation
            float speed = 1.2f;
            for (int i = 0; i < numProj; i++)
            {
                // Each velocity component gets its own offset of -2 to 2 steps of 1.2, so it
                // shifts by one of -2.4, -1.2, 0, 1.2 or 2.4. All three projectiles start from the
                // shot position.
                float spread = ShootVelocity.X + (Main.rand.Next(-rotation, rotation + 1) * speed);
                float spreadtwo = ShootVelocity.Y + (Main.rand.Next(-rotation, rotation + 1) * speed);
                Projectile.NewProjectile(ShootPos.X, ShootPos.Y, spread, spreadtwo, projType, Damage, knockback, Main.myPlayer, 0f, 0f);
            }
            // Returning false tells the game to skip its own projectile, so only the spray fires.
            return false;
        }
        public override void UseItemEffects(Player player, Rectangle rectangle)
        {
            int dust = Dust.NewDust(new Vector2((float)rectangle.X, (float)rectangle.Y), rectangle.Width, rectangle.Height, 63, player.velocity.X * 0.2f + player.direction * 3, player.velocity.Y * 0.2f, 100, Color.Orange, 1.6f);
            Main.dust[dust].noGravity = true;
        }
    }
}
