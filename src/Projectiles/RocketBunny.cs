using System;
using TAPI;
using Terraria;

namespace IxriVex.Projectiles
{
    public class RocketBunny : ModProjectile
    {
        public static Boolean summoning = false;
        public override void AI()
        {
            Terraria.Player player = Main.player[projectile.owner];
                if (player == null || !player.active || player.dead)
                {
                    projectile.Kill();
                    return;
                }
                if (Main.myPlayer == player.whoAmI)
                {
                    Int32 buff = player.HasBuff("IxriVex:RocketBunny");
                    if (buff == -1) { projectile.Kill(); return; }
                }
        }
        public override void OnSpawn()
        {
            projectile.netImportant = true;
        }
        public override Boolean PreKill()
        {
            return !summoning;
        }
    }
}
