/*
 * Fires the mod's projectiles and checks what their AI, hit and kill hooks leave in Main.dust,
 * Main.projectile and the player's buffs. Every shot comes from Fire, which places it at (300,
 * 400) moving left at 2 with damage 45. Later asserts compare positions, velocities and damage
 * against those starting values.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using TAPI;
using Terraria;
using Xunit;

namespace IxriVex.Tests
{
	public class ProjectileTests : Host
	{
		Projectile Fire(string name)
		{
			return Main.projectile[Projectile.NewProjectile(300f, 400f, -2f, 0f, "IxriVex:" + name, 45, 1f)];
		}

		[Theory]
		[InlineData("AngryPixieC", 64, "32=300")]
		[InlineData("AntimatterBall", 155, "32=420 33=420")]
		[InlineData("AntimatterWave", 27, "32=420 33=420")]
		[InlineData("CCrimsonStab", 105, "32=300 33=420 35=300")]
		[InlineData("CCrimsonStabGud", 60, "32=300 33=600")]
		[InlineData("CMassiveVileSpit", 44, "32=180 33=600 70=480 80=600")]
		[InlineData("FreezeAttackC", 63, "47=80")]
		[InlineData("NitoMiasmaShockwave", 63, "120=600")]
		[InlineData("SlowTouchC", 63, "32=420 31=420 86=600")]
		[InlineData("Tombstone_CC", 1, "23=600")]
		[InlineData("VenomWaveC", 44, "70=900")]
		public void EnemyShotsTrailDustAndDebuffThePlayerTheyHit(string name, int dust, string buffs)
		{
			Main.rand = new Dice(0);
			Projectile shot = Fire(name);
			shot.modProjectile.AI();
			// Single also fails if AI left more than one active dust at the shot's position, so
			// each listed shot must emit exactly one per AI call.
			Assert.Equal(dust, Main.dust.Single(d => d.active && d.position == shot.position).type);
			shot.modProjectile.DealtPlayer(player, 1, 30, false);
			Assert.Equal(buffs, Buffs());
		}

		[Fact]
		public void HalfTheTombstonesAndMiasmaHitsGoUnfelt()
		{
			Main.rand = new Dice(1);
			// With Dice(1), the same two hits that debuff under Dice(0) in the theory above must
			// add no buff at all.
			Fire("Tombstone_CC").modProjectile.DealtPlayer(player, 1, 30, false);
			Fire("NitoMiasmaShockwave").modProjectile.DealtPlayer(player, 1, 30, false);
			Assert.Empty(Buffs());
		}

		[Fact]
		public void AntimatterBallLeavesAWaveOfItsDamageWhenKilled()
		{
			Projectile ball = Fire("AntimatterBall");
			ball.Kill();
			Assert.False(ball.active);
			Projectile wave = Main.projectile.Single(p => p.active);
			Assert.Equal(ProjDef.byName["IxriVex:AntimatterWave"].type, wave.type);
			Assert.Equal(45, wave.damage);
			Assert.Equal(ball.position, wave.position);
			// Fire gave the ball velocity (-2, 0), so the wave keeps the ball's position and
			// damage but moves at half its speed.
			Assert.Equal(new Vector2(-1f, 0f), wave.velocity);

			Projectile pixie = Fire("AngryPixieC");
			pixie.Kill();
			Assert.Equal(64, Main.dust.Single(d => d.active).type);
		}
	}
}
