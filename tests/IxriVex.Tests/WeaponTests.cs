/*
 * Calls the mod's weapon hooks directly with the test player and checks their effects on damage,
 * buffs, dust, projectiles, ammo and fishing. Target adds an NPC with a chosen defense to
 * Main.npc. Damage runs a weapon's DamageNPC on it, starting from zero knockback, no crit and a
 * crit multiplier of 2, and returns the damage after the hook has changed it. Projectile tests
 * read every active slot of Main.projectile, so they expect the world to start with none.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using TAPI;
using Terraria;
using Xunit;

namespace IxriVex.Tests
{
	public class WeaponTests : Host
	{
		NPC Target(int defense)
		{
			NPC npc = Main.npc[NPC.NewNPC(100, 100, 4)];
			npc.defense = defense;
			return npc;
		}

		int Damage(string weapon, NPC target, int damage)
		{
			float knockback = 0f, critMult = 2f;
			bool crit = false;
			ModItemOf(weapon).DamageNPC(player, target, 1, ref damage, ref knockback, ref crit, ref critMult);
			return damage;
		}

		[Fact]
		public void SnowCutterPiercesHalfTheDefenceAndFrostburnsTheTarget()
		{
			NPC target = Target(20);
			// Against defense 20, the 50 passed in comes back as 60, which is half the defense
			// added back.
			Assert.Equal(60, Damage("SnowCutter", target, 50));
			Assert.Equal(360, target.buffTime[Array.IndexOf(target.buffType, Terraria.ID.BuffID.Frostburn)]);
		}

		[Theory]
		[InlineData("HadesNoobSword", 1, 5)]
		[InlineData("AccursedSwordC", 1, 5)]
		[InlineData("LightningStaffC", 1, 5)]
		[InlineData("HazardSwordC", 1, 6)]
		[InlineData("CGravelordSword", 1, 3)]
		[InlineData("PsionicBladeC", 3, 1)]
		public void TrainingWeaponsMultiplyOnlyBesideATrainingBoss(string weapon, int alone, int beside)
		{
			// alone is the multiplier with no training boss present. Each of the four bosses, on
			// its own, must give the beside multiplier.
			Assert.Equal(10 * alone, Damage(weapon, Target(0), 10));
			foreach (string boss in new[] { "TestDummyBoss", "CGravelordNitoBoss", "SwordPlayBoss", "QuadCannonBoss" })
			{
				NPC trainer = Main.npc[NPC.NewNPC(0, 0, "IxriVex:" + boss)];
				Assert.Equal(10 * beside, Damage(weapon, Target(0), 10));
				trainer.active = false;
			}
		}

		[Theory]
		[InlineData("TheRemower", 4)]
		[InlineData("VampiricDefenderC", 3)]
		[InlineData("BloodSoakedEgg", 1)]
		public void LifeStealHealsTheOwnerOnEachHit(string weapon, int heal)
		{
			ModItemOf(weapon).DealtNPC(player, Target(0), 1, 30, 0f, false);
			// The owner is expected to start at 100 life, so the heal column is the whole gain
			// from one hit.
			Assert.Equal(100 + heal, player.statLife);
		}

		[Theory]
		[InlineData("ImmolationSwordC", 24, 180, 57)]
		[InlineData("DefenderDefender", 0, 600, -1)]
		[InlineData("GoldenGlockC", 75, 60, -1)]
		[InlineData("NuclearRodC", 20, 240, 57)]
		public void SwingEffectsMakeTheirDustAndBuffThePlayer(string weapon, int buff, int time, int dust)
		{
			// A buff of 0 selects the mod's DefensiveBuff by name. The other rows give a numeric
			// buff type.
			int type = buff == 0 ? BuffDef.byName["IxriVex:DefensiveBuff"].type : buff;
			ModItemOf(weapon).UseItemEffects(player, new Rectangle(10, 20, 30, 40));
			Assert.Equal(time, player.buffTime[Array.IndexOf(player.buffType, type)]);
			// Where dust is expected, it must be a single gravity-free particle at the top-left
			// corner of the swing rectangle.
			Assert.Equal(dust < 0 ? 0 : 1, Main.dust.Count(d => d.active && d.type == dust && d.noGravity && d.position == new Vector2(10, 20)));
		}

		[Fact]
		public void TheRemowerSwingsLow()
		{
			ModItem remower = ModItemOf("TheRemower");
			remower.UseStyle(player);
			Assert.Equal(40, player.itemAnimationMax);
			// The expected rotation works out to (0.01875 - 0.5) * -3.5 - 0.3 = 1.384375, compared
			// to five decimals.
			Assert.Equal((1 * 0.75f / 40 - 0.5f) * -3.5f - 0.3f, player.itemRotation, 5);
			// The host counts the swing down to its end; the next swing is doubled too.
			while (--player.itemAnimation > 0)
			{
				remower.UseStyle(player);
			}
			// After the swing is counted down, a new itemAnimation of 20 must come back as 40 from
			// UseStyle.
			player.itemAnimation = 20;
			remower.UseStyle(player);
			Assert.Equal(40, player.itemAnimation);
		}

		[Theory]
		[InlineData("CPiranhaShotgun", 7, 25 * 0.9)]
		[InlineData("CSmokeBombLauncher", 3, 2 * 1.1)]
		[InlineData("CursedSpazmsFlame", 5, 0)]
		[InlineData("EatersAbsolution", 2, 0)]
		[InlineData("HazardMinigun", 1, 0.6)]
		[InlineData("HazardRocketLauncher", 2, 25 * 0.2)]
		[InlineData("NetofPiranhas", 5, 25 * 0.7)]
		[InlineData("PepperboxReloaded", 8, 25 * 0.2)]
		[InlineData("SilverAssaultRifle", 1, 0.7)]
		[InlineData("StormPiercerGun", 3, 0)]
		[InlineData("PureTerraBlade", 3, 25 * 0.15)]
		[InlineData("WarpBladesC", 1, 0.4)]
		[InlineData("BustaBalls", 4, 7 * 2)]
		[InlineData("ChaosStormStaffC", 10, 25 * 10)]
		[InlineData("CrystalCometSpearC", 4, 0.2)]
		[InlineData("PixiePunchScepterC", 6, 2 * 1.5)]
		[InlineData("StaffofDoubleRainbowC", 2, 25 * 1.3)]
		[InlineData("BaguetteC", 3, 2 * 1.2)]
		public void SpreadGunsFireTheirShotsWithinTheirSpread(string weapon, int shots, double spread)
		{
			Vector2 velocity = new Vector2(6f, -2f);
			// PreShoot must return false, so every active projectile afterwards comes from the
			// weapon's own firing.
			Assert.False(ModItemOf(weapon).PreShoot(player, new Vector2(50f, 60f), velocity, 14, 30, 2f));
			Projectile[] fired = Main.projectile.Where(p => p.active).ToArray();
			Assert.Equal(shots, fired.Length);
			Assert.All(fired, p => Assert.Equal(new Vector2(50f, 60f), p.position));
			Assert.All(fired, p => Assert.Equal(14, p.type));
			// Each velocity component of a shot may differ from (6, -2) by at most spread, plus
			// 1e-4 for float rounding. Rows with 0 expect every shot to keep that velocity.
			Assert.All(fired, p => Assert.InRange(Math.Abs(p.velocity.X - velocity.X), 0, spread + 1e-4));
			Assert.All(fired, p => Assert.InRange(Math.Abs(p.velocity.Y - velocity.Y), 0, spread + 1e-4));
		}

		[Theory]
		[InlineData("AngelWingPistol", true)]
		[InlineData("HazardMinigun", true)]
		[InlineData("DeleleBow", false)]
		[InlineData("EatersAbsolution", false)]
		[InlineData("SilverAssaultRifle", false)]
		public void AmmoIsSavedOnItsRoll(string weapon, bool consumedOnZero)
		{
			Main.rand = new Dice(0);
			// Dice 0 and Dice 1 must give opposite answers, so each weapon saves ammo on exactly
			// one of them. consumedOnZero says which one.
			Assert.Equal(consumedOnZero, ModItemOf(weapon).ConsumeAmmo(player));
			Main.rand = new Dice(1);
			Assert.Equal(!consumedOnZero, ModItemOf(weapon).ConsumeAmmo(player));
		}

		[Theory]
		[InlineData("CometCutter", "IxriVex:FrozenSun", -500f, 10f)]
		[InlineData("CrystalCometSwordC", "IxriVex:CometC", -500f, 120f)]
		[InlineData("CGravelordGreatswordDance", "IxriVex:CGravelordGreatswordDance", -50f, 120f)]
		public void SkyWeaponsDropTheirShotAboveTheCursor(string weapon, string shot, float above, float reach)
		{
			Main.mouseWorld = new Vector2(900f, 700f);
			// Runs once with Dice 0 and once with Dice 100. The shot's X must land reach to the
			// left of the cursor's 900 on 0 and reach to the right on 100.
			for (int face = 0; face <= 100; face += 100)
			{
				Main.ResetWorld();
				Main.rand = new Dice(face);
				Assert.False(ModItemOf(weapon).PreShoot(player, new Vector2(40f, 300f), new Vector2(3f, 4f), 1, 25, 1f));
				Projectile fired = Main.projectile.Single(p => p.active);
				Assert.Equal(ProjDef.byName[shot].type, fired.type);
				Assert.Equal(900f + (face == 0 ? -reach : reach), fired.position.X, 3);
				// Height comes from the position argument's Y of 300, not the cursor's 700. For
				// the two comet weapons, 300 - 500 gives -200.
				Assert.Equal(300f + above, fired.position.Y);
				Assert.Equal(new Vector2(0f, weapon == "CGravelordGreatswordDance" ? 4f : 12f), fired.velocity);
			}
		}

		[Theory]
		[InlineData("BoneSerpentHilt", "IxriVex:CBoneSerpentSword")]
		[InlineData("BustaBalls", "IxriVex:BustaBallsChain")]
		[InlineData("ChlorosawFlail", "IxriVex:ChloroSawChain")]
		public void FlailsHoldTheirChainTexture(string flail, string chain)
		{
			ModItemOf(flail).HoldStyle(player);
			Assert.Same(Main.goreTexture[GoreDef.gores[chain]], Main.chain3Texture);
		}

		[Theory]
		[InlineData("BloodApparitionStaff", "IxriVex:BloodApparition")]
		[InlineData("RocketBunnyStaff", "IxriVex:RocketBunny")]
		[InlineData("ScrapMetalStaff", "IxriVex:JunkChomper")]
		public void MinionStaffsTurnTheirMinionOffAsAPet(string staff, string minion)
		{
			Main.projPet[ProjDef.byName[minion].type] = true;
			ModItemOf(staff).PostItemCheck(player);
			Assert.False(Main.projPet[ProjDef.byName[minion].type]);
		}

		[Fact]
		public void RocketBunnyLivesOnlyWhileItsOwnerLivesWithItsBuff()
		{
			Projectile bunny = Main.projectile[Projectile.NewProjectile(0f, 0f, 0f, 0f, "IxriVex:RocketBunny", 20, 0f, 0)];
			Assert.True(bunny.netImportant);
			player.AddBuff("IxriVex:RocketBunny", 2);
			bunny.modProjectile.AI();
			Assert.True(bunny.active);
			player.ClearBuff("IxriVex:RocketBunny");
			// With the buff cleared, the static summoning flag alone keeps the bunny alive. Once
			// the flag is false, the next AI call deactivates it.
			Projectiles.RocketBunny.summoning = true;
			bunny.modProjectile.AI();
			Assert.True(bunny.active);
			Projectiles.RocketBunny.summoning = false;
			bunny.modProjectile.AI();
			Assert.False(bunny.active);

			bunny = Main.projectile[Projectile.NewProjectile(0f, 0f, 0f, 0f, "IxriVex:RocketBunny", 20, 0f, 0)];
			player.AddBuff("IxriVex:RocketBunny", 2);
			// A dead owner removes the bunny even while its buff is still present.
			player.dead = true;
			bunny.modProjectile.AI();
			Assert.False(bunny.active);
		}

		[Fact]
		public void LostPoleTurnsOneCatchInFourIntoItsPrize()
		{
			ModItem pole = ModItemOf("LostPole");
			int caught = 2290;
			Main.rand = new Dice(0);
			// Under Dice(0), a catch equal to the 2290 argument is kept. A different catch is left
			// alone under Dice(1) and replaced only under Dice(0).
			pole.OnFishSelected(player, pole.item, new Item(), 0, 100, 1, 2290, ref caught);
			Assert.Equal(2290, caught);
			caught = 2300;
			Main.rand = new Dice(1);
			pole.OnFishSelected(player, pole.item, new Item(), 0, 100, 1, 2290, ref caught);
			Assert.Equal(2300, caught);
			Main.rand = new Dice(0);
			pole.OnFishSelected(player, pole.item, new Item(), 0, 100, 1, 2290, ref caught);
			Assert.Equal(2335, caught);
		}
	}
}
