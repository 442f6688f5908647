/*
 * Instead of the normal shot, spawns the mod's dance projectile near the cursor, scattered
 * sideways and given only vertical motion.
 */
using TAPI;
using Terraria;
using Microsoft.Xna.Framework;
namespace IxriVex.Items
{
    public class CGravelordGreatswordDance : ModItem
    {
        public Vector2 usePos = new Vector2(0, 0);

        public override bool PreShoot(Player player, Vector2 position, Vector2 velocity, int projType, int damage, float knockback)
        {
            // Records the cursor offset from player.position in usePos, then runs UseStyle.
            usePos = Main.mouseWorld - player.position;
            UseStyle(player);

            position.X = Main.mouseWorld.X;
            // Lerp with a random value from 0 to 1 picks an X within 120 of the cursor; a value of
            // 0.75 gives +60.
            position.X = position.X + (MathHelper.Lerp(-120, 120, (float)Main.rand.NextDouble()));
            position.Y -= 50;
            velocity.X = 0;

            Projectile.NewProjectile(position.X, position.Y, velocity.X, velocity.Y, "IxriVex:CGravelordGreatswordDance", damage, knockback, player.whoAmI, 0, 0);
            return false;
        }
    }
}
