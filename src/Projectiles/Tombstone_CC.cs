/*
 * A projectile that trails red-tinted dust with gravity on and, on some hits, gives the player
 * buff 23.
 */
using System.Runtime.CompilerServices;
using TAPI;
using Terraria;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace IxriVex.Projectiles
{
    public class Tombstone_CC : ModProjectile
    {
        public override void AI()
        {
            int dust = Dust.NewDust(new Vector2(projectile.position.X, projectile.position.Y), projectile.width, projectile.height, 1, 0f, 0f, 150, new Color(255, 0, 0), 0.6f);
            Main.dust[dust].noGravity = false;
        }

        public override void DealtPlayer(Player player, int hitDir, int dmgDealt, bool crit)
        {
            // The buff is applied only where the hit player is the local player, and only on a
            // roll of 0 from Next(2), a 1 in 2 chance. It lasts 600 ticks, ten seconds.
            if (player.whoAmI == Main.myPlayer && Main.rand.Next(2) == 0)
            {
                player.AddBuff(23, 600, true);
            }
        }
    }
}
