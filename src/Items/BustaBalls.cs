/*
 * Flail-style item. While held, it sets the shared chain texture. Firing replaces the normal shot
 * with a wide spray of four projectiles, and use frames shed orange dust.
 */
using TAPI;

using Terraria;
using Microsoft.Xna.Framework;

namespace IxriVex.Items

{
    public class BustaBalls : ModItem
    {

        public override void HoldStyle(Player P)
        {
            Main.chain3Texture = Main.goreTexture[GoreDef.gores["IxriVex:BustaBallsChain"]];
        }


        public override bool PreShoot(Player player, Vector2 ShootPos, Vector2 ShootVelocity, int projType, int Damage, float knockback)
        {
            int numProj = 4;
            int rotation = 7; //Projectile spray rotation
            float speed = 2f;
            for (int i = 0; i < numProj; i++)
            {
                // Offsets are whole steps from -7 to 7 times 2, so each component shifts by up to
                // 14. A base velocity of (10, 0) can become anything from (-4, -14) to (24, 14).
                float sped = ShootVelocity.X + (Main.rand.Next(-rotation, rotation + 1) * speed);
                float spedtwo = ShootVelocity.Y + (Main.rand.Next(-rotation, rotation + 1) * speed);
                Projectile.NewProjectile(ShootPos.X, ShootPos.Y, sped, spedtwo, projType, Damage, knockback, Main.myPlayer, 0f, 0f);
            }
            // Returning false skips the game's own projectile.
            return false;
        }

        public override void UseItemEffects(Player player, Rectangle rectangle)
        {

            int dust = Dust.NewDust(new Vector2((float)rectangle.X, (float)rectangle.Y), rectangle.Width, rectangle.Height, 6, player.velocity.X * 0.2f + player.direction * 3, player.velocity.Y * 0.2f, 100, Color.Orange, 1.6f + Main.rand.Next(15) * 0.1f);
            Main.dust[dust].noGravity = true;

        }


    }
}
