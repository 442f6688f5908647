/*
 * Sword whose shots become comets falling straight down near the cursor. It also sheds white dust
 * and inflicts Frostburn on hit.
 */
using TAPI;
using Terraria;
using Terraria.ID;
using Microsoft.Xna.Framework;

namespace IxriVex.Items
{
    public class CrystalCometSwordC : ModItem
    {
        public Vector2 usePos = new Vector2(0, 0);
        public override void UseItemEffects(Player player, Rectangle rectangle)
        {
            int dust = Dust.NewDust(new Vector2((float)rectangle.X, (float)rectangle.Y), rectangle.Width, rectangle.Height, 63, player.velocity.X * 0.2f + player.direction * 3, player.velocity.Y * 0.2f, 100, Color.White, 0.6f + Main.rand.Next(15) * 0.1f);
            Main.dust[dust].noGravity = true;

        }

        public override void DamageNPC(Player owner, NPC npc, int hitDir, ref int damage, ref float knockback, ref bool crit, ref float critMult)
        {
            npc.AddBuff(BuffID.Frostburn, 3300, true);
        }
        public override bool PreShoot(Player player, Vector2 position, Vector2 velocity, int projType, int damage, float knockback)
        {
            // usePos holds the cursor offset from player.position and is set before UseStyle runs.
            usePos = Main.mouseWorld - player.position;
            UseStyle(player);

            position.X = Main.mouseWorld.X;
            // Lerp with a random value from 0 to 1 places X within 120 of the cursor. A value of
            // 0.25 gives -60, so with the cursor at X 1000 the comet drops at 940.
            position.X = position.X + (MathHelper.Lerp(-120, 120, (float)Main.rand.NextDouble()));
            // The height comes from the shot position, not the cursor: the comet starts 500 above
            // it and falls at the item's shootSpeed.
            position.Y -= 500;
            velocity.Y = item.shootSpeed;
            velocity.X = 0;

            Projectile.NewProjectile(position.X, position.Y, velocity.X, velocity.Y, "IxriVex:CometC", damage, knockback, player.whoAmI, 0, 0);
            return false;
        }
    }
}
