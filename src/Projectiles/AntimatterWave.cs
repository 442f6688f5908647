/*
 * A follow-up projectile, spawned when an AntimatterBall dies, that trails one dust particle per
 * tick and gives a player it hits buffs 32 and 33.
 */
using System.Runtime.CompilerServices;
using TAPI;
using Terraria;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace IxriVex.Projectiles
{
    public class AntimatterWave : ModProjectile
    {
        public override void AI()
        {
            int dust = Dust.NewDust(new Vector2(projectile.position.X, projectile.position.Y), projectile.width, projectile.height, 27, 0f, 0f, 150, new Color(), 2.7f); 
            Main.dust[dust].noGravity = false;
        }

        public override void DealtPlayer(Player player, int hitDir, int dmgDealt, bool crit)
        {
            // Both buffs last 420 ticks, seven seconds at 60 ticks per second, the same as the
            // ball's.
            player.AddBuff(32, 420, true);
            player.AddBuff(33, 420, true);
        }
    }
}
