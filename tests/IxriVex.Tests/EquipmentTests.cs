/*
 * Runs the mod's item and buff hooks on the host's player and compares the result with a new
 * Player, as a text of changed stats and active buffs. Items come from ModItemOf by mod name.
 * Rolls inside the hooks come from a Dice set per test, so a result such as a missile or a dust
 * depends on the face chosen.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TAPI;
using Terraria;
using Xunit;

namespace IxriVex.Tests
{
	public class EquipmentTests : Host
	{
		// What the player holds after a hook, against a new player: each stat apart as name=value, then the buffs on, as buff<type>=time.
		string Changes(Action<Player> hook)
		{
			// Only fields that Player itself declares, and only primitive or string ones, are
			// compared; arrays such as the buff slots are left to Buffs.
			var fields = typeof(Player).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
				.Where(f => f.FieldType.IsPrimitive || f.FieldType == typeof(string)).ToArray();
			// The new Player gives the defaults that changes are measured against, so a stat that
			// a hook sets to its default value does not show.
			Player fresh = new Player();
			hook(player);
			// GetValue boxes each value, so the static Equals compares by value; the 0.### format
			// rounds floats, so 1.2f prints as 1.2, and a bool prints as True.
			return string.Join(" ", fields.Where(f => !Equals(f.GetValue(fresh), f.GetValue(player)))
				.Select(f => string.Format(CultureInfo.InvariantCulture, "{0}={1:0.###}", f.Name, f.GetValue(player)))
				.Concat(Buffs().Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(b => "buff" + b)));
		}

		[Theory]
		[InlineData("BloodSoakedEgg", "meleeDamage=1.2")]
		[InlineData("BossEmblemC", "iceBarrier=True slowFall=True statLifeMax2=900 statDefense=50 activeNPCs=1")]
		[InlineData("BurningEyes", "magmaStone=True fireWalk=True moveSpeed=1.25")]
		[InlineData("CGasMask", "statDefense=1 moveSpeed=1.05")]
		[InlineData("DoomShieldC", "statDefense=8 meleeDamage=1.1 moveSpeed=0.3 knockbackResist=0")]
		[InlineData("DoomStoneC", "meleeDamage=0.8 magicDamage=0.8 rangedDamage=0.8 minionDamage=2")]
		[InlineData("FrostHydraCrownC", "statManaMax2=100 manaRegenDelayBonus=1 magicDamage=1.05")]
		[InlineData("GhostHandsC", "maxMinions=5 meleeDamage=0.7 magicDamage=0.7 rangedDamage=0.7")]
		[InlineData("JawBoneHeadpiece", "ammoCost75=True rangedDamage=1.12")]
		[InlineData("NinjaEmblemC", "invis=True jumpBoost=True doubleJump2=True noFallDmg=True autoJump=True onHitDodge=True blackBelt=True drawAfterimage=True dash=1 spikedBoots=2 meleeDamage=1.08 magicDamage=1.08 rangedDamage=1.08")]
		[InlineData("PotionChuggingEmblemC", "statLifeMax2=200 pStoneVanilla=0.75")]
		[InlineData("RougeEmblemC", "invis=True meleeDamage=1.05 magicDamage=1.05 rangedDamage=1.05")]
		[InlineData("ScavengerEmblemC", "coins=True meleeCrit=9 magicCrit=9 rangedCrit=9 meleeDamage=1.13 magicDamage=1.13 rangedDamage=1.13")]
		[InlineData("SoulChargedSpark", "statManaMax2=120 magicDamage=1.18")]
		[InlineData("SparkoLife", "statLifeMax2=500")]
		[InlineData("MissileOrdinance", "")]
		[InlineData("aHoodofFear", "statManaMax2=40 statDefense=9 meleeCrit=10 magicCrit=10 rangedCrit=10")]
		[InlineData("ChestSetofFear", "statDefense=12 meleeCrit=10 magicCrit=10 rangedCrit=10")]
		[InlineData("GreavesofFear", "statDefense=8 meleeCrit=10 magicCrit=10 rangedCrit=10 moveSpeed=1.11")]
		[InlineData("aUnholyPossessedHelmet", "statDefense=28 meleeDamage=1.05 magicDamage=1.05 rangedDamage=1.05 minionDamage=1.05 buff80=1")]
		[InlineData("UnholyPossessedArmor", "statDefense=36 meleeCrit=13 magicCrit=13 rangedCrit=13 meleeDamage=1.05 magicDamage=1.05 rangedDamage=1.05 minionDamage=1.05")]
		[InlineData("SilverArmorofSolace", "statDefense=28 meleeCrit=11 magicCrit=11 rangedCrit=11 maxMinions=2")]
		[InlineData("aSilverHelmofSolace", "statDefense=24 meleeCrit=8 magicCrit=8 rangedCrit=8 meleeDamage=1.17 magicDamage=1.17 rangedDamage=1.17")]
		[InlineData("SilverLeggingsofSolace", "statDefense=20 meleeDamage=1.04 magicDamage=1.04 rangedDamage=1.04 minionDamage=1.17")]
		[InlineData("UnholyPossessedGreaves", "statDefense=24 meleeCrit=8 magicCrit=8 rangedCrit=8 meleeDamage=1.05 magicDamage=1.05 rangedDamage=1.05 minionDamage=1.05")]
		public void EquipmentEffectsChangeTheirStats(string name, string changes)
		{
			// Every roll in these hooks shows 1, so NextDouble gives 0.01.
			Main.rand = new Dice(1);
			Assert.Equal(changes, Changes(ModItemOf(name).Effects));
		}

		[Theory]
		[InlineData("aHoodofFear", "maxMinions=4 setBonus=Panic! buff63=1")]
		[InlineData("ChestSetofFear", "maxMinions=4 setBonus=Panic! Increases max number of minions by 3 buff63=1")]
		[InlineData("GreavesofFear", "maxMinions=4 setBonus=Panic! buff63=1")]
		[InlineData("UnholyPossessedArmor", "meleeDamage=1.1 magicDamage=1.1 rangedDamage=1.1 moveSpeed=1.5 meleeCritMult=2.9 magicCritMult=2.9 rangedCritMult=2.9 setBonus=Increased damage, critical strike damage and movement speed buff80=1")]
		[InlineData("SilverArmorofSolace", "maxMinions=4 setBonus=Increases max number of minions by 3 buffDefensive=1")]
		[InlineData("aSilverHelmofSolace", "maxMinions=4 buffDefensive=1")]
		[InlineData("SilverLeggingsofSolace", "maxMinions=4 buffDefensive=1")]
		public void ArmorSetBonusesGiveTheirBonus(string name, string changes)
		{
			// Mod buff ids are handed out at load, so the row's buffDefensive placeholder is
			// swapped for the registered type of DefensiveBuff.
			string defensive = "buff" + BuffDef.byName["IxriVex:DefensiveBuff"].type;
			Assert.Equal(changes.Replace("buffDefensive", defensive), Changes(ModItemOf(name).ArmorSetBonus));
		}

		[Theory]
		[InlineData("ChestSetofFear", true, "drawAfterimage=True")]
		[InlineData("UnholyPossessedArmor", true, "drawAfterimage=True")]
		[InlineData("SilverArmorofSolace", true, "drawAura=True")]
		[InlineData("NinjaEmblemC", false, "drawAfterimage=True")]
		public void VanityDrawsTheAfterimageOrAura(string name, bool set, string changes)
		{
			ModItem vanity = ModItemOf(name);
			// The flag picks either the set hook or the single-item vanity hook; both method
			// groups fit Action<Player>.
			Assert.Equal(changes, Changes(set ? vanity.VanitySetBonus : vanity.VanityEffects));
		}

		[Fact]
		public void LowLifeAndRollsDriveTheMissilesFireAndCure()
		{
			// With every roll 0 and the player as placed, the crown fires nothing and the
			// ordinance fires one type 350 missile of 100 damage at the player's position.
			Main.rand = new Dice(0);
			ModItemOf("FrostHydraCrownC").Effects(player);
			Assert.DoesNotContain(Main.projectile, p => p.active);
			ModItemOf("MissileOrdinance").Effects(player);
			Projectile missile = Main.projectile.Single(p => p.active);
			Assert.Equal(350, missile.type);
			Assert.Equal(100, missile.damage);
			Assert.Equal(player.position, missile.position);

			// At 25 life the crown fires a type 308 shot of 100 damage. After a reset, the eyes
			// raise moveSpeed to 1.8, against 1.25 in the row above where statLife is untouched,
			// and spray one type 6 dust. statLife shows in the text because it now differs from a
			// new Player.
			player.statLife = 25;
			ModItemOf("FrostHydraCrownC").Effects(player);
			Assert.Equal(100, Main.projectile.Single(p => p.active && p.type == 308).damage);
			Main.rand = new Dice(1);
			player.ResetEffects();
			Assert.Equal("magmaStone=True fireWalk=True statLife=25 moveSpeed=1.8", Changes(ModItemOf("BurningEyes").Effects));
			Assert.Equal(6, Main.dust.Single(d => d.active).type);
			// On a die of 1 the ordinance adds a second missile beside the first, which is still
			// active.
			ModItemOf("MissileOrdinance").Effects(player);
			Assert.Equal(2, Main.projectile.Count(p => p.active));

			// The mask clears Poisoned and Venom and leaves buff 24 untouched at 600.
			player.AddBuff("Poisoned", 600);
			player.AddBuff("Venom", 600);
			player.AddBuff(24, 600);
			ModItemOf("CGasMask").Effects(player);
			Assert.Equal("24=600", Buffs());
		}

		[Theory]
		[InlineData("DefensiveBuff", "endurance=0.1")]
		[InlineData("EncaseBuff", "statDefense=10")]
		[InlineData("LesserPowerBuff", "meleeDamage=1.05 magicDamage=1.05 rangedDamage=1.05")]
		[InlineData("OffenceBuff", "meleeDamage=1.1 magicDamage=1.1 rangedDamage=1.1 moveSpeed=1.5 meleeCritMult=2.5 magicCritMult=2.5 rangedCritMult=2.5")]
		[InlineData("ReckoningBuff", "meleeCrit=9 meleeDamage=1.02 meleeSpeed=1.08 moveSpeed=1.05")]
		public void BuffsChangeThePlayerEachTickWhileTheyLast(string buff, string changes)
		{
			player.AddBuff("IxriVex:" + buff, 10);
			string type = "buff" + BuffDef.byName["IxriVex:" + buff].type;
			// A buff lasting 10 ticks: nine updates leave it at 1 with its effects on, the tenth
			// still applies them but removes the buff, and the eleventh changes nothing. The
			// expected stats after nine ticks are one tick's worth, so the test expects them not
			// to stack.
			Assert.Equal(changes + " " + type + "=1", Changes(p => Enumerable.Range(0, 9).ToList().ForEach(tick => p.UpdateBuffs())));
			Assert.Equal(changes, Changes(p => p.UpdateBuffs()));
			Assert.Equal("", Changes(p => p.UpdateBuffs()));
		}

		[Fact]
		public void SilverArmorOfSolaceSetBonusGivesTheDefensiveBuff()
		{
			// The set bonus adds DefensiveBuff, and one buff update then gives its 0.1 endurance.
			ModItemOf("SilverArmorofSolace").ArmorSetBonus(player);
			player.UpdateBuffs();
			Assert.Equal(0.1f, player.endurance);
		}
	}
}
