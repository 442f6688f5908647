// Stand-in for the host (Terraria 1.2.4 + tAPI), which can't be had here: tAPI's mod classes with their hooks,
// the registries (ItemDef, NPCDef, ProjDef, BuffDef, TileDef, GoreDef, Biome) and the load step, written from the
// mod's callers. A name that nothing registered throws, as in tAPI.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using Microsoft.Xna.Framework;
using Terraria;

namespace TAPI
{
	public class ModBase
	{
		public virtual void OnLoad() { }
		public virtual void ChooseTrack(ref string current) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class GlobalModAttribute : Attribute { }

	public class ModItem
	{
		public Item item;
		public virtual bool CanUse(Player p) { return true; }
		public virtual bool? UseItem(Player p) { return null; }
		public virtual void UseItemEffects(Player p, Rectangle rectangle) { }
		public virtual void UseStyle(Player p) { }
		public virtual void HoldStyle(Player p) { }
		public virtual void PostItemCheck(Player p) { }
		public virtual bool PreShoot(Player p, Vector2 ShootPos, Vector2 ShootVelocity, int projType, int Damage, float knockback) { return true; }
		public virtual bool ConsumeAmmo(Player p) { return true; }
		public virtual void DamageNPC(Player owner, NPC npc, int hitDir, ref int damage, ref float knockback, ref bool crit, ref float critMult) { }
		public virtual void DealtNPC(Player owner, NPC npc, int hitDir, int dmgDealt, float knockback, bool crit) { }
		public virtual void Effects(Player p) { }
		public virtual void ArmorSetBonus(Player p) { }
		public virtual void VanitySetBonus(Player p) { }
		public virtual void VanityEffects(Player p) { }
		public virtual void OnFishSelected(Player player, Item fishingRod, Item bait, int liquidType, int poolCount, int worldLayer, int questFish, ref int caughtType) { }
	}

	public class ModNPC
	{
		public NPC npc;

		internal static ModNPC Bind(Type modClass, NPC npc)
		{
			ModNPC bound = (ModNPC)Activator.CreateInstance(modClass);
			bound.npc = npc;
			return bound;
		}

		public virtual void AI() { }
		public virtual void SelectFrame(int frameSize) { }
		public virtual void HitEffect(int hitDirection, double damage, bool isDead) { }
		public virtual bool PreNPCLoot() { return true; }
		public virtual void PostNPCLoot() { }
		public virtual void DamagePlayer(Player p, int hitDir, ref int damage, ref bool crit, ref float critChance) { }
		public virtual bool CanSpawn(int x, int y, int type, Player player) { return false; }
		public virtual bool CanTownNPCSpawn() { return false; }
		public virtual string SetName() { return null; }
		public virtual string SetChat() { return null; }
		public virtual void SetChatButtons(ref string[] buttons) { }
		public virtual void OnChatButtonClicked(string[] buttons, int buttonIndex, ref bool openShop) { }
		public virtual void SetupShop(Chest chest, ref int index) { }
		public virtual bool ResetShop(Chest chest) { return true; }
	}

	public class ModProjectile
	{
		public Projectile projectile;
		public virtual void AI() { }
		public virtual void OnSpawn() { }
		public virtual bool PreKill() { return true; }
		public virtual void PostKill() { }
		public virtual void DealtPlayer(Player player, int hitDir, int dmgDealt, bool crit) { }
	}

	public class ModBuff
	{
		public virtual void Effects(Player player, int index) { }
	}

	public class ModTileType
	{
		public virtual bool RightClick(int x, int y) { return false; }
		public virtual bool MouseOver(int x, int y, Microsoft.Xna.Framework.Graphics.SpriteBatch sb) { return false; }
	}

	// One registry of named content: "Mod:Name" -> its type id, its stats from the mod's data and, when a class declares
	// it, the class.
	public class Def<T> where T : Def<T>, new()
	{
		public static Dictionary<string, T> byName = new Dictionary<string, T>();
		public static Dictionary<int, T> byType = new Dictionary<int, T>();
		public string name;
		public int type;
		public Type modClass;
		static readonly JsonSerializerOptions statFields = new JsonSerializerOptions { IncludeFields = true };

		internal static void Clear()
		{
			byName.Clear();
			byType.Clear();
		}

		internal static T Add(string name, int type, Type modClass = null, JsonElement stats = default(JsonElement))
		{
			T def = stats.ValueKind == JsonValueKind.Object ? stats.Deserialize<T>(statFields) : new T();
			def.name = name;
			def.type = type;
			def.modClass = modClass;
			byName.Add(name, def);
			byType.Add(type, def);
			return def;
		}

		internal static int Count(int vanilla)
		{
			return byType.Count == 0 ? vanilla : Math.Max(vanilla, byType.Keys.Max() + 1);
		}
	}

	public class ItemDef : Def<ItemDef>
	{
		public float shootSpeed;
		public int useAnimation;
	}

	public class NPCDef : Def<NPCDef>
	{
		public int width, height, lifeMax, defense, frameCount = 1;
	}

	public class ProjDef : Def<ProjDef> { }

	public class BuffDef : Def<BuffDef>
	{
		// A name with no mod part names a vanilla buff.
		public static BuffDef Find(string name)
		{
			return byName[name.Contains(':') ? name : "Vanilla:" + name];
		}
	}

	public class TileDef : Def<TileDef>
	{
		public static bool[] solid = new bool[0];
	}

	public static class GoreDef
	{
		public static Dictionary<string, int> gores = new Dictionary<string, int>();
	}

	public class Biome
	{
		public static Dictionary<string, Biome> Biomes = new[] { "Surface", "Desert", "Jungle", "Hell", "Ocean", "Dungeon", "Meteor" }
			.ToDictionary(n => n, n => new Biome { name = n });
		public string name;

		// The stand-in has no world to scan: whoever places the player sets its zone flags.
		public bool Check(Player player)
		{
			return player.zone[name];
		}
	}

	public static class API
	{
		public static Main main = new Main();
	}

	public static class ModLoader
	{
		// Terraria 1.2.4's own content: mod ids start after these.
		const int VanillaItems = 2749, VanillaNPCs = 379, VanillaProjectiles = 651, VanillaBuffs = 141, VanillaTiles = 340, VanillaGores = 600;

		public static List<Type> globalNPCs = new List<Type>();
		public static HashSet<string> sounds = new HashSet<string>();
		public static ModBase modBase;

		// The start: registers the mod's classes, its data-declared content and stats, art and sounds, then calls OnLoad.
		public static ModBase Load(Assembly mod, string folder)
		{
			string prefix = mod.GetName().Name + ":";
			ItemDef.Clear();
			NPCDef.Clear();
			ProjDef.Clear();
			BuffDef.Clear();
			TileDef.Clear();
			GoreDef.gores.Clear();
			globalNPCs.Clear();
			sounds.Clear();
			RegisterVanilla();
			JsonElement data = JsonSerializer.Deserialize<JsonElement>(File.ReadAllText(Path.Combine(folder, "Content.json")));
			Func<string, string, JsonElement> stats = (kind, name) =>
			{
				JsonElement found;
				data.GetProperty(kind).TryGetProperty(name, out found);
				return found;
			};
			Type baseType = null;
			foreach (Type type in mod.GetTypes().Where(t => !t.IsAbstract))
			{
				string name = prefix + type.Name;
				if (typeof(ModNPC).IsAssignableFrom(type) && type.IsDefined(typeof(GlobalModAttribute)))
				{
					globalNPCs.Add(type);
				}
				else if (typeof(ModItem).IsAssignableFrom(type))
				{
					ItemDef.Add(name, ItemDef.Count(VanillaItems), type, stats("itemStats", type.Name));
				}
				else if (typeof(ModNPC).IsAssignableFrom(type))
				{
					NPCDef.Add(name, NPCDef.Count(VanillaNPCs), type, stats("npcStats", type.Name));
				}
				else if (typeof(ModProjectile).IsAssignableFrom(type))
				{
					ProjDef.Add(name, ProjDef.Count(VanillaProjectiles), type);
				}
				else if (typeof(ModBuff).IsAssignableFrom(type))
				{
					BuffDef.Add(name, BuffDef.Count(VanillaBuffs), type);
				}
				else if (typeof(ModTileType).IsAssignableFrom(type))
				{
					TileDef.Add(name, TileDef.Count(VanillaTiles), type);
				}
				else if (typeof(ModBase).IsAssignableFrom(type))
				{
					baseType = type;
				}
			}
			foreach (JsonElement n in data.GetProperty("items").EnumerateArray()) ItemDef.Add(prefix + n.GetString(), ItemDef.Count(VanillaItems));
			foreach (JsonElement n in data.GetProperty("npcs").EnumerateArray()) NPCDef.Add(prefix + n.GetString(), NPCDef.Count(VanillaNPCs), null, stats("npcStats", n.GetString()));
			foreach (JsonElement n in data.GetProperty("projectiles").EnumerateArray()) ProjDef.Add(prefix + n.GetString(), ProjDef.Count(VanillaProjectiles));
			foreach (JsonElement n in data.GetProperty("buffs").EnumerateArray()) BuffDef.Add(prefix + n.GetString(), BuffDef.Count(VanillaBuffs));
			Main.ResetWorld();
			Main.npcTexture = new Texture[NPCDef.Count(VanillaNPCs)];
			Main.npcFrameCount = Enumerable.Repeat(1, Main.npcTexture.Length).ToArray();
			foreach (NPCDef def in NPCDef.byType.Values)
			{
				Main.npcFrameCount[def.type] = def.frameCount;
			}
			Main.projPet = new bool[ProjDef.Count(VanillaProjectiles)];
			TileDef.solid = new bool[TileDef.Count(VanillaTiles)];
			List<string> gores = Directory.GetFiles(Path.Combine(folder, "Gores"), "*.png").OrderBy(f => f).ToList();
			Main.goreTexture = new Texture[VanillaGores + gores.Count];
			foreach (string file in gores)
			{
				GoreDef.gores[prefix + Path.GetFileNameWithoutExtension(file)] = VanillaGores + GoreDef.gores.Count;
				Main.goreTexture[VanillaGores + GoreDef.gores.Count - 1] = Texture.FromPng(file);
			}
			foreach (string file in Directory.GetFiles(folder, "*.png", SearchOption.AllDirectories))
			{
				NPCDef def;
				if (NPCDef.byName.TryGetValue(prefix + Path.GetFileNameWithoutExtension(file), out def))
				{
					Main.npcTexture[def.type] = Texture.FromPng(file);
				}
			}
			foreach (string file in Directory.GetFiles(Path.Combine(folder, "Sounds")))
			{
				sounds.Add(prefix + Path.GetFileNameWithoutExtension(file));
			}
			modBase = (ModBase)Activator.CreateInstance(baseType);
			modBase.OnLoad();
			return modBase;
		}

		static void RegisterVanilla()
		{
			foreach (var n in new Dictionary<string, int> { { "Eye of Cthulhu", 4 }, { "Eater of Worlds Head", 13 }, { "Skeletron Head", 35 },
				{ "Old Man", 37 }, { "Bone Serpent Head", 39 }, { "King Slime", 50 }, { "Armored Skeleton", 77 }, { "Wall of Flesh", 113 },
				{ "Retinazer", 125 }, { "Spazmatism", 126 }, { "Skeletron Prime", 127 }, { "The Destroyer", 134 }, { "Moss Hornet", 176 },
				{ "Derpling", 177 }, { "Queen Bee", 222 }, { "Golem", 245 }, { "Plantera", 262 }, { "Brain of Cthulhu", 266 },
				{ "Santa-NK1", 346 }, { "Duke Fishron", 370 } })
			{
				NPCDef.Add("Vanilla:" + n.Key, n.Value);
			}
			foreach (var p in new Dictionary<string, int> { { "Stinger", 55 }, { "Boulder", 99 }, { "Death Laser", 100 }, { "Frost Blast", 128 },
				{ "Corrupt Spray", 147 }, { "Ice Spike", 174 }, { "Icewater Spit", 177 }, { "Flames 2", 188 }, { "Fireball", 258 },
				{ "Inferno", 291 }, { "Lost Soul", 293 }, { "Frost Hydra", 308 }, { "Frost Wave", 348 }, { "Missile", 350 } })
			{
				ProjDef.Add("Vanilla:" + p.Key, p.Value);
			}
			BuffDef.Add("Vanilla:Poisoned", 20);
			BuffDef.Add("Vanilla:Venom", 70);
		}
	}
}
