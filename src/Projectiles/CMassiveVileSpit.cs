/*
 * A projectile whose alpha is pinned to 88 every tick; it trails gravity-free dust and applies
 * four buffs to a player it hits.
 */
using System.Runtime.CompilerServices;
using TAPI;
using Terraria;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace IxriVex.Projectiles
{
    public class CMassiveVileSpit : ModProjectile
    {
        public override void AI()
        {
           this.projectile.alpha = 88;
           int dust = Dust.NewDust(new Vector2(projectile.position.X, projectile.position.Y), projectile.width, projectile.height, 44, 0f, 0f, 150, new Color(), 1.2f);
           Main.dust[dust].noGravity = true;
        }

        public override void DealtPlayer(Player player, int hitDir, int dmgDealt, bool crit)
        {
            // Durations run from 180 ticks (three seconds) for buff 32 up to 600 ticks (ten
            // seconds) for buffs 33 and 80.
            player.AddBuff(32, 180, true);
            player.AddBuff(33, 600, true);
            player.AddBuff(70, 480, true);
            player.AddBuff(80, 600, true);
        }
    }
}
