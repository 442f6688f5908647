// The host's part, kept short: loads IxriVex through the stand-in's load step, then plays one scripted night.
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using TAPI;
using Terraria;

// Loads the mod and prints its registered content and recipes, then scripts one night: the player
// uses an item, the Chill Dragon found afterwards runs five AI ticks with a music choice each tick
// and is struck twice, and the chat, sounds and track are printed.
ModBase mod = ModLoader.Load(typeof(IxriVex.IxriVex).Assembly, AppContext.BaseDirectory);
// Only names with the mod's prefix count, so entries under any other prefix are left out.
Func<System.Collections.Generic.IEnumerable<string>, int> own = names => names.Count(n => n.StartsWith("IxriVex:"));
Console.WriteLine($"Registered: {own(ItemDef.byName.Keys)} items, {own(NPCDef.byName.Keys)} NPCs, {own(ProjDef.byName.Keys)} projectiles, "
	+ $"{own(BuffDef.byName.Keys)} buffs, {own(TileDef.byName.Keys)} tiles");
foreach (Recipe recipe in Main.recipe)
{
	Console.WriteLine($"Recipe: {recipe.requiredItem[0].stack} x {ItemDef.byType[recipe.requiredItem[0].type].name} at tile {recipe.requiredTile[0]}"
		+ $" -> {recipe.createItem.stack} x item {recipe.createItem.type}");
}

// A fixed seed makes each random draw repeat from run to run.
Main.rand = new Random(7);
Main.dayTime = false;
Player player = Main.player[Main.myPlayer];
player.active = true;
player.position = new Vector2(2000f * 16f, 300f * 16f);
Item icySlurp = new Item().SetDefaults("IxriVex:IcySlurpC");
if (icySlurp.modItem.CanUse(player))
{
	icySlurp.modItem.UseItem(player);
}
// First throws if no active Chill Dragon exists at this point.
NPC dragon = Main.npc.First(n => n.active && n.type == NPCDef.byName["IxriVex:ChillDragonBoss"].type);
string track = "Vanilla:Music_3";
for (int tick = 0; tick < 5; tick++)
{
	dragon.velocity = new Vector2(-2f, 0f);
	dragon.modNPC.AI();
	mod.ChooseTrack(ref track);
}
Console.WriteLine($"Chill Dragon ran 5 ticks: {Main.projectile.Count(p => p.active)} projectiles, {Main.dust.Count(d => d.active)} dust");
dragon.StrikeNPC(50, 0f, 1);
Console.WriteLine($"Chill Dragon struck for 50: {dragon.life} of {dragon.lifeMax} life left");
// A strike far above its life kills it, which runs the death sound and the loot hooks.
dragon.StrikeNPC(9999, 0f, 1);

Console.WriteLine("Chat:");
foreach (ChatLine line in Main.chatLine)
{
	Console.WriteLine($"  [{line.color.R},{line.color.G},{line.color.B}] {line.text}");
}
Console.WriteLine("Sounds: " + string.Join(", ", Main.playedSounds));
Console.WriteLine("Track: " + track);
