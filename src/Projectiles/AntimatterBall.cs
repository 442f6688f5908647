/*
 * Trails small dust while flying and applies buffs 32 and 33 to a player it hits. On death it
 * spawns an AntimatterWave that carries the same damage.
 */
using System.Runtime.CompilerServices;
using TAPI;
using Terraria;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace IxriVex.Projectiles
{
    public class AntimatterBall : ModProjectile
    {
        public override void AI()
        {
            int dust = Dust.NewDust(new Vector2(projectile.position.X, projectile.position.Y), projectile.width, projectile.height, 155, 0f, 0f, 150, new Color(), 0.7f);
            Main.dust[dust].noGravity = false;
        }

        public override void PostKill()
        {
            // The wave starts at this projectile's top-left position, moving left at 1 pixel per
            // tick, with knockback 1 and owner Main.myPlayer.
            Projectile.NewProjectile(projectile.position.X, projectile.position.Y, -1f, 0f, "IxriVex:AntimatterWave", this.projectile.damage, 1f, Main.myPlayer, 0f, 0f);
        }

        public override void DealtPlayer(Player player, int hitDir, int dmgDealt, bool crit)
        {
            player.AddBuff(32, 420, true);
            player.AddBuff(33, 420, true);
        }  

    }
}
