/*
 * A projectile that trails one yellow, gravity-free dust particle per tick, gives any player it
 * hits buff 32, and leaves one more particle when it dies.
 */
using System.Runtime.CompilerServices;
using TAPI;
using Terraria;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace IxriVex.Projectiles
{
    public class AngryPixieC : ModProjectile
    {
        public override void AI()
        {
            int dust = Dust.NewDust(new Vector2(projectile.position.X, projectile.position.Y), projectile.width, projectile.height, 64, 0f, 0f, 150, new Color(255, 255, 0), 2.5f);
            Main.dust[dust].noGravity = true;
        }

        public override void DealtPlayer(Player player, int hitDir, int dmgDealt, bool crit)
        {
            // The buff lasts 300 ticks, which is five seconds at the game's 60 updates per second.
            player.AddBuff(32, 300, true);
        }

        public override void PostKill()
        {
            // A single closing particle at alpha 90 and scale 2.5 marks the projectile's death.
            int dust = Dust.NewDust(projectile.position, projectile.width, projectile.height, 64, Main.rand.Next(10, 10), Main.rand.Next(10, 10), 90, new Color(255, 255, 255), 2.5f);
            Main.dust[dust].noGravity = true;
        }
    }
}
