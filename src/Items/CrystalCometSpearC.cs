/*
 * Spear with white swing dust. It inflicts Frostburn on hit and turns each shot into four slightly
 * jittered copies.
 */
using TAPI;
using Terraria;
using Terraria.ID;
using Microsoft.Xna.Framework;

namespace IxriVex.Items
{
    public class CrystalCometSpearC : ModItem
    {
        public override void UseItemEffects(Player player, Rectangle rectangle)
        {

            // Scale ranges from 0.6 to 2.0.
            int dust = Dust.NewDust(new Vector2((float)rectangle.X, (float)rectangle.Y), rectangle.Width, rectangle.Height, 63, player.velocity.X * 0.2f + player.direction * 3, player.velocity.Y * 0.2f, 100, Color.White, 0.6f + Main.rand.Next(15) * 0.1f);
            Main.dust[dust].noGravity = true;

        }

        public override void DamageNPC(Player owner, NPC npc, int hitDir, ref int damage, ref float knockback, ref bool crit, ref float critMult)
        {
            // Frostburn lasts 3300 ticks, or 55 seconds at 60 ticks a second, and every hit
            // refreshes it.
            npc.AddBuff(BuffID.Frostburn, 3300, true);
        }
        public override bool PreShoot(Player player, Vector2 ShootPos, Vector2 ShootVelocity, int projType, int Damage, float knockback)
        {
            int numProj = 4;
            int rotation = 1; //Projectile spray rotation
            float speed = 0.2f;
            for (int i = 0; i < numProj; i++)
            {
                // With rotation 1 and speed 0.2, each component moves by -0.2, 0 or 0.2, so the
                // four copies nearly overlap.
                float spread = ShootVelocity.X + (Main.rand.Next(-rotation, rotation + 1) * speed);
                float spreadtwo = ShootVelocity.Y + (Main.rand.Next(-rotation, rotation + 1) * speed);
                Projectile.NewProjectile(ShootPos.X, ShootPos.Y, spread, spreadtwo, projType, Damage, knockback, Main.myPlayer, 0f, 0f);
            }
            // Returning false stops the game from also firing its own projectile.
            return false;
        }
     }
}
