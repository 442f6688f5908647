/*
 * Keeps this projectile alive only while its owner is present and alive and, on the owner's own
 * client, still has the IxriVex:RocketBunny buff.
 */
using TAPI;
using Terraria;

namespace IxriVex.Projectiles
{
    public class RocketBunny : ModProjectile
    {
        /// <summary>
        /// This flag is static, so every RocketBunny shares it, and PreKill returns false while it
        /// is true.
        /// </summary>
        public static bool summoning = false;
        public override void AI()
        {
            Player player = Main.player[projectile.owner];
                if (player == null || !player.active || player.dead)
                {
                    projectile.Kill();
                    return;
                }
                // The buff check runs only on the owning client; HasBuff returns -1 when the buff
                // is absent.
                if (Main.myPlayer == player.whoAmI)
                {
                    int buff = player.HasBuff("IxriVex:RocketBunny");
                    if (buff == -1) { projectile.Kill(); return; }
                }
        }
        public override void OnSpawn()
        {
            projectile.netImportant = true;
        }
        public override bool PreKill()
        {
            return !summoning;
        }
    }
}
