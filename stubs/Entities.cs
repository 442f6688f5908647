// Stand-in for the host (Terraria 1.2.4 + tAPI), which can't be had here: the plain entities (NPC, Player,
// Projectile, Item, Dust, Gore) and the host paths that call the mod's hooks, written from the mod's callers.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using TAPI;

namespace TAPI
{
	public class CodableEntity
	{
		public Vector2 position, velocity;
		public int width, height, whoAmI;
		public bool active;
		public int[] buffType, buffTime;

		public Vector2 Center
		{
			get { return position + new Vector2(width / 2f, height / 2f); }
			set { position = value - new Vector2(width / 2f, height / 2f); }
		}

		public Vector2 DirectionTo(Vector2 destination)
		{
			return Vector2.Normalize(destination - Center);
		}

		public Vector2 DirectionFrom(Vector2 source)
		{
			return Vector2.Normalize(Center - source);
		}

		public Rectangle getRect()
		{
			return new Rectangle((int)position.X, (int)position.Y, width, height);
		}

		// A buff already on is lengthened to the longer time; a new one takes the first free slot.
		public void AddBuff(int type, int time, bool quiet = true)
		{
			int slot = Array.IndexOf(buffType, type);
			if (slot >= 0)
			{
				buffTime[slot] = Math.Max(buffTime[slot], time);
				return;
			}
			slot = Array.IndexOf(buffType, 0);
			if (slot >= 0)
			{
				buffType[slot] = type;
				buffTime[slot] = time;
			}
		}
	}
}

namespace Terraria
{
	public class NPC : CodableEntity
	{
		public static bool downedBoss1, downedBoss2, downedBoss3, downedGoblins, downedQueenBee, downedMechBoss1,
			downedMechBoss2, downedMechBoss3, downedMechBossAny, downedPlantBoss, downedGolemBoss;

		public int type, life, lifeMax, defense, target = 255, timeLeft, realLife = -1, soundHit, soundKilled, spriteDirection = -1;
		public float[] ai = new float[4];
		public float rotation, scale = 1f;
		public bool netUpdate;
		public Rectangle frame;
		public double frameCounter;
		public ModNPC modNPC;
		public List<ModNPC> globals = new List<ModNPC>();

		public NPC()
		{
			buffType = new int[5];
			buffTime = new int[5];
		}

		public static int NewNPC(int X, int Y, string Type, int Start = 0)
		{
			return NewNPC(X, Y, NPCDef.byName[Type].type, Start);
		}

		public static int NewNPC(int X, int Y, int Type, int Start = 0)
		{
			int i = Main.FreeSlot(Main.npc, Start, n => n.active);
			if (i == 200)
			{
				return i;
			}
			NPCDef def = NPCDef.byType.GetValueOrDefault(Type, new NPCDef());
			NPC n = new NPC { whoAmI = i, type = Type, active = true, timeLeft = 750, width = def.width, height = def.height,
				life = def.lifeMax, lifeMax = def.lifeMax, defense = def.defense };
			n.position = new Vector2(X - n.width / 2, Y - n.height);
			Main.npc[i] = n;
			if (def.modClass != null)
			{
				n.modNPC = ModNPC.Bind(def.modClass, n);
			}
			foreach (Type global in ModLoader.globalNPCs)
			{
				n.globals.Add(ModNPC.Bind(global, n));
			}
			n.TargetClosest();
			return i;
		}

		public static bool AnyNPCs(string Type)
		{
			return AnyNPCs(NPCDef.byName[Type].type);
		}

		public static bool AnyNPCs(int Type)
		{
			for (int i = 0; i < 200; i++)
			{
				if (Main.npc[i].active && Main.npc[i].type == Type)
				{
					return true;
				}
			}
			return false;
		}

		public void TargetClosest()
		{
			float closest = float.MaxValue;
			for (int i = 0; i < 255; i++)
			{
				Player p = Main.player[i];
				float distance = Vector2.Distance(p.Center, Center);
				if (p.active && !p.dead && distance < closest)
				{
					closest = distance;
					target = i;
				}
			}
		}

		public void HitEffect(int hitDirection = 0, double dmg = 10.0)
		{
			foreach (ModNPC global in globals)
			{
				global.HitEffect(hitDirection, dmg, life <= 0);
			}
			if (modNPC != null)
			{
				modNPC.HitEffect(hitDirection, dmg, life <= 0);
			}
		}

		// A strike on a live NPC: defence takes off half its value, from the life of the NPC that realLife names when it
		// names one; then the hit's effects and sound on the struck NPC, and the death sound and loot of the one whose life it is.
		public double StrikeNPC(int Damage, float knockBack, int hitDirection)
		{
			// knockBack is ignored and velocity is left as it is, unlike Terraria, whose StrikeNPC
			// pushes the NPC back.
			if (!active || life <= 0)
			{
				return 0.0;
			}
			NPC owner = realLife >= 0 ? Main.npc[realLife] : this;
			int dealt = Math.Max(1, Damage - defense / 2);
			owner.life -= dealt;
			life = owner.life;
			HitEffect(hitDirection, dealt);
			if (soundHit > 0)
			{
				Main.PlaySound(3, (int)position.X, (int)position.Y, soundHit);
			}
			if (owner.active && owner.life <= 0)
			{
				if (owner.soundKilled > 0)
				{
					Main.PlaySound(4, (int)owner.position.X, (int)owner.position.Y, owner.soundKilled);
				}
				owner.NPCLoot();
				owner.active = false;
			}
			return dealt;
		}

		public void NPCLoot()
		{
			// Only the mod hooks run: nothing drops and no downed flag is set here, unlike
			// Terraria, whose NPCLoot drops the NPC's items and coins and marks bosses downed.
			bool drop = true;
			foreach (ModNPC global in globals)
			{
				drop &= global.PreNPCLoot();
			}
			if (modNPC != null)
			{
				drop &= modNPC.PreNPCLoot();
			}
			if (!drop)
			{
				return;
			}
			foreach (ModNPC global in globals)
			{
				global.PostNPCLoot();
			}
			if (modNPC != null)
			{
				modNPC.PostNPCLoot();
			}
		}
	}

	public class Player : CodableEntity
	{
		public bool dead, iceBarrier, slowFall, magmaStone, fireWalk, ammoCost75, invis, jumpBoost, doubleJump2, noFallDmg,
			autoJump, onHitDodge, blackBelt, drawAfterimage, drawAura, coins;
		public int statLife = 100, statLifeMax = 100, statManaMax = 20, statLifeMax2, statManaMax2, statDefense, meleeCrit,
			magicCrit, rangedCrit, maxMinions, dash, spikedBoots, manaRegenDelayBonus, direction = 1, itemAnimation, itemAnimationMax;
		public float meleeDamage, magicDamage, rangedDamage, minionDamage, meleeSpeed, moveSpeed, endurance, knockbackResist,
			meleeCritMult, magicCritMult, rangedCritMult, pStone, pStoneVanilla, activeNPCs, townNPCs, itemRotation, gravDir = 1f;
		public string setBonus;
		public Item[] inventory = Main.Fill(new Item[59], i => new Item());
		public Dictionary<string, bool> zone = new Dictionary<string, bool>();

		public Player()
		{
			width = 20;
			height = 42;
			buffType = new int[22];
			buffTime = new int[22];
			foreach (string biome in Biome.Biomes.Keys)
			{
				zone[biome] = false;
			}
			ResetEffects();
		}

		// Terraria's ResetEffects: the stats that buffs and equipment add to each tick go back to their base values.
		public void ResetEffects()
		{
			iceBarrier = slowFall = magmaStone = fireWalk = ammoCost75 = invis = jumpBoost = doubleJump2 = noFallDmg = autoJump = false;
			onHitDodge = blackBelt = drawAfterimage = drawAura = coins = false;
			statLifeMax2 = statLifeMax;
			statManaMax2 = statManaMax;
			statDefense = dash = spikedBoots = manaRegenDelayBonus = 0;
			meleeCrit = magicCrit = rangedCrit = 4;
			maxMinions = 1;
			meleeDamage = magicDamage = rangedDamage = minionDamage = meleeSpeed = moveSpeed = knockbackResist = pStone = pStoneVanilla = 1f;
			meleeCritMult = magicCritMult = rangedCritMult = 2f;
			endurance = 0f;
			setBonus = "";
		}

		public void AddBuff(string type, int time, bool quiet = true)
		{
			AddBuff(BuffDef.Find(type).type, time, quiet);
		}

		public int HasBuff(string type)
		{
			return Array.IndexOf(buffType, BuffDef.Find(type).type);
		}

		public void ClearBuff(string type)
		{
			int slot = HasBuff(type);
			if (slot >= 0)
			{
				buffType[slot] = 0;
				buffTime[slot] = 0;
			}
		}

		// Each tick: the stats go back to their base values, then every buff on runs its Effects and loses a tick of its time.
		public void UpdateBuffs()
		{
			ResetEffects();
			for (int i = 0; i < buffType.Length; i++)
			{
				BuffDef def;
				if (BuffDef.byType.TryGetValue(buffType[i], out def) && def.modClass != null)
				{
					((ModBuff)Activator.CreateInstance(def.modClass)).Effects(this, i);
				}
				if (buffType[i] > 0 && --buffTime[i] <= 0)
				{
					buffType[i] = 0;
				}
			}
		}

		public bool HasItem(int type)
		{
			return Array.Exists(inventory, i => i.type == type && i.stack > 0);
		}
	}

	public class Projectile : CodableEntity
	{
		public int type, damage, owner = 255, timeLeft, alpha;
		public float knockBack, rotation, scale = 1f;
		public float[] ai = new float[2];
		public bool netImportant;
		public ModProjectile modProjectile;

		public static int NewProjectile(float X, float Y, float SpeedX, float SpeedY, string Type, int Damage, float KnockBack, int Owner = 255, float ai0 = 0f, float ai1 = 0f)
		{
			return NewProjectile(X, Y, SpeedX, SpeedY, ProjDef.byName[Type].type, Damage, KnockBack, Owner, ai0, ai1);
		}

		public static int NewProjectile(float X, float Y, float SpeedX, float SpeedY, int Type, int Damage, float KnockBack, int Owner = 255, float ai0 = 0f, float ai1 = 0f)
		{
			int i = Main.FreeSlot(Main.projectile, 0, p => p.active);
			if (i == 1000)
			{
				return i;
			}
			Projectile p = new Projectile { whoAmI = i, type = Type, active = true, timeLeft = 3600, damage = Damage, knockBack = KnockBack, owner = Owner };
			// No defaults are applied, so width and height stay 0 and the projectile sits exactly
			// at (X, Y), unlike Terraria, which sets the type's size before centring on that
			// point.
			p.position = new Vector2(X - p.width / 2, Y - p.height / 2);
			p.velocity = new Vector2(SpeedX, SpeedY);
			p.ai[0] = ai0;
			p.ai[1] = ai1;
			Main.projectile[i] = p;
			ProjDef def;
			if (ProjDef.byType.TryGetValue(Type, out def) && def.modClass != null)
			{
				p.modProjectile = (ModProjectile)Activator.CreateInstance(def.modClass);
				p.modProjectile.projectile = p;
				p.modProjectile.OnSpawn();
			}
			return i;
		}

		public void Kill()
		{
			if (!active || (modProjectile != null && !modProjectile.PreKill()))
			{
				return;
			}
			timeLeft = 0;
			active = false;
			if (modProjectile != null)
			{
				modProjectile.PostKill();
			}
		}
	}

	public class Item : CodableEntity
	{
		public int type, stack, useAnimation;
		public float shootSpeed;
		public ModItem modItem;

		public Item SetDefaults(string ItemName)
		{
			return SetDefaults(ItemDef.byName[ItemName].type);
		}

		public Item SetDefaults(int Type, bool noMatCheck = false)
		{
			// Only the type, a stack of 1, shootSpeed and useAnimation are set, unlike Terraria,
			// which fills in all the item's stats such as size, damage and value.
			ItemDef def = ItemDef.byType.GetValueOrDefault(Type, new ItemDef());
			type = Type;
			stack = 1;
			shootSpeed = def.shootSpeed;
			useAnimation = def.useAnimation;
			modItem = null;
			if (def.modClass != null)
			{
				modItem = (ModItem)Activator.CreateInstance(def.modClass);
				modItem.item = this;
			}
			return this;
		}

		public static int NewItem(Rectangle rectangle, string Type, int Stack = 1, bool noBroadcast = false, int prefix = 0, bool noGrabDelay = false)
		{
			int i = Main.FreeSlot(Main.item, 0, n => n.active);
			if (i == 400)
			{
				return i;
			}
			Item drop = new Item().SetDefaults(Type);
			drop.stack = Stack;
			drop.active = true;
			drop.position = rectangle.Center.ToVector2();
			Main.item[i] = drop;
			return i;
		}
	}

	public class Dust
	{
		public Vector2 position, velocity;
		public int type, alpha;
		public float scale;
		public Color color;
		public bool active, noGravity, noLight;

		public static int NewDust(Vector2 Position, int Width, int Height, int Type, float SpeedX = 0f, float SpeedY = 0f, int Alpha = 0, Color newColor = default(Color), float Scale = 1f)
		{
			int i = Main.FreeSlot(Main.dust, 0, d => d.active);
			if (i < 6000)
			{
				// Width and Height are ignored and the dust sits exactly at Position, unlike
				// Terraria, which places it at random inside that box.
				Main.dust[i] = new Dust { active = true, position = Position, velocity = new Vector2(SpeedX, SpeedY), type = Type, alpha = Alpha, color = newColor, scale = Scale };
			}
			return i;
		}
	}

	public class Gore
	{
		public Vector2 position, velocity;
		public int type;
		public float scale;
		public bool active;

		public static int NewGore(Vector2 Position, Vector2 Velocity, int Type, float Scale = 1f)
		{
			int i = Main.FreeSlot(Main.gore, 0, g => g.active);
			if (i < 200)
			{
				Main.gore[i] = new Gore { active = true, position = Position, velocity = Velocity, type = Type, scale = Scale };
			}
			return i;
		}
	}

	public class Chest
	{
		public Item[] item = Main.Fill(new Item[40], i => new Item());
	}

	public class Recipe
	{
		public static Recipe newRecipe = new Recipe();
		public Item createItem = new Item();
		public List<Item> requiredItem = new List<Item>();
		public List<int> requiredTile = new List<int>();

		public static void AddRecipe()
		{
			Main.recipe.Add(newRecipe);
			newRecipe = new Recipe();
		}
	}

	public static class Collision
	{
		// Walks the tiles on the line between the two boxes' centres: any solid tile blocks the sight.
		public static bool CanHit(Vector2 Position1, int Width1, int Height1, Vector2 Position2, int Width2, int Height2)
		{
			Vector2 from = Position1 + new Vector2(Width1, Height1) / 2f;
			Vector2 to = Position2 + new Vector2(Width2, Height2) / 2f;
			int steps = (int)(Vector2.Distance(from, to) / 8f) + 1;
			for (int i = 0; i <= steps; i++)
			{
				Vector2 at = Vector2.Lerp(from, to, i / (float)steps) / 16f;
				int x = (int)at.X, y = (int)at.Y;
				if (x >= 0 && y >= 0 && x < Main.maxTilesX && y < Main.maxTilesY && TileDef.solid[Main.tile[x, y].type])
				{
					return false;
				}
			}
			return true;
		}
	}

	public static class NetMessage
	{
		// There is no network in the stand-in: single player sends nothing, as in Terraria.
		public static void SendData(int msgType, int remoteClient = -1, int ignoreClient = -1, string text = "", int number = 0, float number2 = 0f, float number3 = 0f, float number4 = 0f, float number5 = 0f)
		{
		}
	}
}
