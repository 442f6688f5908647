/*
 * A partly transparent projectile with a dust trail at scale 0.7 that applies three buffs to a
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
    public class SlowTouchC : ModProjectile
    {
        public override void AI()
        {
            this.projectile.alpha = 88;
            int dust = Dust.NewDust(new Vector2(projectile.position.X, projectile.position.Y), projectile.width, projectile.height, 63, 0f, 0f, 150, new Color(255, 255, 255), 0.7f); 
            Main.dust[dust].noGravity = false;
        }
        public override void DealtPlayer(Player player, int hitDir, int dmgDealt, bool crit)
        {
            // Buffs 32 and 31 last 420 ticks (seven seconds), and buff 86 lasts 600 ticks (ten
            // seconds).
            player.AddBuff(32, 420, true);
            player.AddBuff(31, 420, true);
            player.AddBuff(86, 600, true);
        }
    }
}
