/*
 * Speeds the wearer, enables fire-related flags, and trails fire dust, with extra speed at low
 * life.
 */
using Terraria;
using Terraria.ID;
using TAPI;
using Microsoft.Xna.Framework;
using IxriVex.Projectiles;

namespace IxriVex.Items
{
	public class BurningEyes : ModItem
	{
		public float brightness = 1.7f;

		public override void Effects(Player p)
		{
			p.moveSpeed += 0.25f;
			p.magmaStone = true;
			p.fireWalk = true;
			// The dust box starts a tenth of the player's height down and is a quarter of the
			// height tall; a height of 40 gives y + 4 and h = 10.
			spawnFire(p, p.position.X, p.position.Y + (p.height / 10f), p.width, (p.height / 4));
			// Uses integer division, so with 400 max life the bonus applies at 100 life or less,
			// for a total of +0.8 move speed.
			if (p.statLife <= (p.statLifeMax / 4))
			{
				p.moveSpeed += 0.55f;
			}
		}

		public virtual void spawnFire(Player p, float x, float y, int w, int h)
		{
			int dust = Dust.NewDust(new Vector2(x, y), w, h, 6, 0f, 0f, 0, default(Color), 0.8f);
			// Subtracting 60 percent of the player's velocity makes the dust drift backward
			// relative to movement, leaving a trail.
			Main.dust[dust].velocity -= p.velocity * 0.6f;
			Main.dust[dust].noGravity = true;
		}
	}
}
