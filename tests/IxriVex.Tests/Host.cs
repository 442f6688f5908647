using System;
using System.Linq;
using Microsoft.Xna.Framework;
using TAPI;
using Terraria;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IxriVex.Tests
{
	// Each test starts from the load step on a new world, single player, with one player placed on the surface.
	public abstract class Host
	{
		protected ModBase mod;
		protected Player player;

		protected Host()
		{
			// Main's fields are static and shared by all tests. xUnit builds a new Host for each
			// test, so they are set again every time, and parallel runs are off for the assembly
			// so no two tests change them at once.
			Main.netMode = 0;
			Main.gameMenu = false;
			// A seeded generator keeps rolls repeatable in tests that set no Dice.
			Main.rand = new Random(1);
			mod = ModLoader.Load(typeof(IxriVex).Assembly, AppContext.BaseDirectory);
			player = Main.player[Main.myPlayer];
			player.active = true;
			// At (32000, 4800) the player stands 1000 to the right of where NpcTests spawns.
			// Teleport targets 150 up and left of the player fall in tile column 1990.
			player.position = new Vector2(32000f, 4800f);
		}

		// The player's buffs, each as type=time.
		protected string Buffs()
		{
			// Only slots with a type above 0 count, listed in slot order.
			return string.Join(" ", Enumerable.Range(0, player.buffType.Length).Where(i => player.buffType[i] > 0)
				.Select(i => player.buffType[i] + "=" + player.buffTime[i]));
		}

		protected static ModItem ModItemOf(string name)
		{
			return new Item().SetDefaults("IxriVex:" + name).modItem;
		}

		protected static int Type(string npc)
		{
			return NPCDef.byName[npc].type;
		}
	}
}

namespace IxriVex.Tests
{
	// A die that shows its faces in turn, again and again: the lowest value plus the face, kept inside the range.
	public class Dice : Random
	{
		/// <summary>
		/// At least one face is needed; with none, the modulo in Face throws DivideByZeroException.
		/// </summary>
		readonly int[] faces;
		int roll;

		public Dice(params int[] faces)
		{
			this.faces = faces;
		}

		int Face()
		{
			// One counter serves all three methods, so their calls share the faces in turn:
			// Dice(14, 4) answers 14, then 4, then 14.
			return faces[roll++ % faces.Length];
		}

		public override int Next(int maxValue)
		{
			// Capped at maxValue - 1, so Dice(9).Next(5) gives 4.
			return Math.Min(Face(), maxValue - 1);
		}

		public override int Next(int minValue, int maxValue)
		{
			// Dice(1).Next(3, 10) gives 4.
			return Math.Min(minValue + Face(), maxValue - 1);
		}

		public override double NextDouble()
		{
			// A face of 1 gives 0.01. There is no cap, so a face of 100 or more gives 1.0 or
			// above. Next() without bounds and NextBytes are not overridden and come from the base
			// generator.
			return Face() / 100.0;
		}
	}
}
