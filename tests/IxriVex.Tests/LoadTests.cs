/*
 * Checks one load of the mod: content with a class keeps that class, and content named only in
 * data has none. It also checks that the sounds, art, gores, global NPC hook and OnLoad recipe are
 * in place.
 */
using System.Linq;
using TAPI;
using Terraria;
using Xunit;

namespace IxriVex.Tests
{
	public class LoadTests : Host
	{
		[Fact]
		public void LoadRegistersClassesDataArtAndOnLoadRecipe()
		{
			Assert.Equal(typeof(NPCs.ChillDragonBoss), NPCDef.byName["IxriVex:ChillDragonBoss"].modClass);
			Assert.Equal(typeof(Items.IcySlurpC), ItemDef.byName["IxriVex:IcySlurpC"].modClass);
			Assert.Equal(typeof(Projectiles.RocketBunny), ProjDef.byName["IxriVex:RocketBunny"].modClass);
			Assert.Equal(typeof(Buffs.ReckoningBuff), BuffDef.byName["IxriVex:ReckoningBuff"].modClass);
			Assert.Equal(typeof(Tiles.BrokenRecordPlayer), TileDef.byName["IxriVex:BrokenRecordPlayer"].modClass);
			// HyperBuddy and the BrokenRecordPlayer item come from data only, so their modClass is
			// null; RocketBunny is also a buff name, beside its projectile class.
			Assert.Null(NPCDef.byName["IxriVex:HyperBuddy"].modClass);
			Assert.Null(ItemDef.byName["IxriVex:BrokenRecordPlayer"].modClass);
			Assert.Contains("IxriVex:RocketBunny", BuffDef.byName.Keys);
			Assert.Contains("IxriVex:lorddrum", ModLoader.sounds);
			Assert.Equal(16, Main.goreTexture[GoreDef.gores["IxriVex:NarwhalGore3"]].Height);
			Assert.NotNull(Main.npcTexture[Type("IxriVex:NarwhalC")]);
			Assert.IsType<Items.MNPC>(Main.npc[NPC.NewNPC(0, 0, 68)].globals.Single());

			// OnLoad adds exactly one recipe: one PlatinumBroadsword at tile 16 makes 999 of item
			// 74.
			Recipe recipe = Assert.Single(Main.recipe);
			Assert.Equal(ItemDef.byName["IxriVex:PlatinumBroadsword"].type, Assert.Single(recipe.requiredItem).type);
			Assert.Equal(1, recipe.requiredItem[0].stack);
			Assert.Equal(16, Assert.Single(recipe.requiredTile));
			Assert.Equal(74, recipe.createItem.type);
			Assert.Equal(999, recipe.createItem.stack);
		}
	}
}
