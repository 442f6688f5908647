// Stand-in for the host (Terraria 1.2.4 + tAPI), which can't be had here: a plain, headless Terraria.Main,
// written from the mod's callers. There is no renderer and no game loop: a texture is only its size.
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;

namespace Terraria
{
	public class Main
	{
		public static Random rand = new Random();
		public static int netMode = 0;
		public static int myPlayer = 0;
		public static bool gameMenu, dedServ, dayTime = true, raining, hardMode, pumpkinMoon, snowMoon, eclipse, bloodMoon;
		public static double time;
		public static int maxTilesX = 4200, maxTilesY = 1200;
		public static Tile[,] tile;
		public static Vector2 mouseWorld;

		public static NPC[] npc;
		public static Player[] player;
		public static Projectile[] projectile;
		public static Item[] item;
		public static Dust[] dust;
		public static Gore[] gore;
		public static List<Recipe> recipe;

		public static Texture[] npcTexture, goreTexture;
		public static Texture chain3Texture;
		public static int[] npcFrameCount;
		public static bool[] projPet;

		public static List<ChatLine> chatLine;
		public static List<string> playedSounds;
		public static string mouseText;
		public static int dresserX, dresserY;
		public static bool clothesWindow;

		// A new world: empty slots of Terraria's sizes, each keeping its spare last slot.
		public static void ResetWorld()
		{
			npc = Fill(new NPC[201], i => new NPC { whoAmI = i });
			player = Fill(new Player[256], i => new Player { whoAmI = i });
			projectile = Fill(new Projectile[1001], i => new Projectile { whoAmI = i });
			item = Fill(new Item[401], i => new Item());
			dust = Fill(new Dust[6001], i => new Dust());
			gore = Fill(new Gore[201], i => new Gore());
			tile = new Tile[maxTilesX, maxTilesY];
			recipe = new List<Recipe>();
			Recipe.newRecipe = new Recipe();
			chatLine = new List<ChatLine>();
			playedSounds = new List<string>();
			dayTime = true;
			raining = hardMode = pumpkinMoon = snowMoon = eclipse = bloodMoon = false;
			NPC.downedBoss1 = NPC.downedBoss2 = NPC.downedBoss3 = NPC.downedGoblins = NPC.downedQueenBee = NPC.downedMechBoss1 = false;
			NPC.downedMechBoss2 = NPC.downedMechBoss3 = NPC.downedMechBossAny = NPC.downedPlantBoss = NPC.downedGolemBoss = false;
			chain3Texture = null;
			mouseText = null;
			clothesWindow = false;
		}

		// The first free slot from `start` on; the spare last slot when all are taken.
		internal static int FreeSlot<T>(T[] slots, int start, Func<T, bool> active)
		{
			int i = start;
			while (i < slots.Length - 1 && active(slots[i]))
			{
				i++;
			}
			return i;
		}

		internal static T[] Fill<T>(T[] array, Func<int, T> make)
		{
			for (int i = 0; i < array.Length; i++)
			{
				array[i] = make(i);
			}
			return array;
		}

		public static void NewText(string newText, byte R = 255, byte G = 255, byte B = 255, bool force = false)
		{
			chatLine.Add(new ChatLine { text = newText, color = new Color(R, G, B) });
		}

		public static void PlaySound(int type, int x = -1, int y = -1, int Style = 1)
		{
			// Records the type and style instead of playing anything, and ignores the position,
			// unlike Terraria, which plays the sound with volume and pan taken from it.
			playedSounds.Add(type + ":" + Style);
		}

		public static void PlaySound(string name, int x, int y)
		{
			if (!TAPI.ModLoader.sounds.Contains(name))
			{
				throw new KeyNotFoundException(name);
			}
			playedSounds.Add(name);
		}

		public static void OpenClothesWindow()
		{
			clothesWindow = true;
		}

		public void MouseText(string cursorText)
		{
			// Only stores the text for reading back, unlike Terraria, which draws it beside the
			// cursor.
			mouseText = cursorText;
		}
	}

	public class ChatLine
	{
		public string text;
		public Color color;
	}

	public struct Tile
	{
		public ushort type;
	}

	// The renderer's texture, kept to its size: read from the PNG header.
	public class Texture
	{
		public int Width, Height;

		public static Texture FromPng(string path)
		{
			byte[] header = new byte[24];
			using (FileStream stream = File.OpenRead(path))
			{
				stream.ReadExactly(header, 0, 24);
			}
			return new Texture { Width = BigEndian(header, 16), Height = BigEndian(header, 20) };
		}

		static int BigEndian(byte[] b, int at)
		{
			return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3];
		}
	}

	public static class Utils
	{
		public static float ToRotation(this Vector2 v)
		{
			return (float)Math.Atan2(v.Y, v.X);
		}
	}
}

namespace Terraria.ID
{
	public static class BuffID
	{
		public const int Poisoned = 20, OnFire = 24, Frostburn = 44;
	}
}
