/*
 * A partly transparent projectile that trails one dust particle per tick and applies buff 70 to a
 * player it hits.
 */
using System.Runtime.CompilerServices;
using TAPI;
using Terraria;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace IxriVex.Projectiles
{
    public class VenomWaveC : ModProjectile
    {
        public override void AI()
        {
            this.projectile.alpha = 88;
            int dust = Dust.NewDust(new Vector2(projectile.position.X, projectile.position.Y), projectile.width, projectile.height, 44, 0f, 0f, 150, new Color(255, 255, 255), 1.2f); 
            Main.dust[dust].noGravity = false;
        }

        public override void DealtPlayer(Player player, int hitDir, int dmgDealt, bool crit)
        {
            // 900 ticks is 15 seconds at 60 ticks per second, the longest single buff any of these
            // projectiles applies.
            player.AddBuff(70, 900, true);
        }
    }
}
