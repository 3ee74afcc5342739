/*
 * Loads fixed-size enemy records from enemydata.bin and a table of 8-byte treasure records from
 * treasure.bin, and Save writes both files back. Each record's fields are typed properties that
 * read and write its bytes in place. Read must run before any other member is used, because it
 * builds the static enemy array and treasure buffer that every property and Save rely on. Treasure
 * properties go through the record's TreasureId into the shared buffer. Skills are stored as
 * per-level bit masks plus a packed list; Elements decodes them and SetElement rebuilds them.
 */
using System;
using System.IO;

namespace cc
{
	public class EnemyData
	{
		/// <summary>
		/// Size in bytes of one enemy record (176); every byte offset used by the properties below
		/// lies inside it.
		/// </summary>
		public const int BLOCK_SIZE = 0xB0;
		#region static

		/// <summary>
		/// Whole contents of treasure.bin, shared by every enemy; null until Read runs.
		/// </summary>
		private static byte[] dropdata;

		public static void Read()
		{
			using (FileStream fs = new FileStream("enemydata.bin", FileMode.Open, FileAccess.Read))
			{
				// Integer division drops any trailing partial record: a 400-byte file gives 2
				// records, and its last 48 bytes are not read.
				int count = (int)fs.Length / BLOCK_SIZE;
				enemies = new EnemyData[count];
				for (int i = 0; i < count; i++)
				{
					enemies[i] = new EnemyData();
					// Records are read back to back in file order, so a record's array position
					// equals its file offset divided by BLOCK_SIZE.
					fs.Read(enemies[i].data, 0, BLOCK_SIZE);
					// Name uses this stored index to pick a name, and it stays with the object
					// when Enemies hands out a cloned array.
					enemies[i].index = i;
				}
			}
			using (FileStream fs = new FileStream("treasure.bin", FileMode.Open, FileAccess.Read))
			{
				dropdata = new byte[fs.Length];
				fs.Read(dropdata, 0, (int)fs.Length);
			}
		}

		public static void Save()
		{
			using (FileStream fs = new FileStream("enemydata.bin", FileMode.OpenOrCreate))
			{
				// Writes records in array order, the same order Read produced, so each record
				// returns to its own file offset.
				foreach (var enemy in enemies)
					fs.Write(enemy.data, 0, BLOCK_SIZE);
			}
			using (FileStream fs = new FileStream("treasure.bin", FileMode.OpenOrCreate))
				fs.Write(dropdata, 0, dropdata.Length);
		}

		public static int MaxTreasures
		{
			// Each treasure record is 8 bytes, so a 256-byte file holds 32 records.
			get { return dropdata.Length / 8; }
		}

		#endregion

		#region Attributes

		/// <summary>
		/// Raw record bytes; every instance property reads and writes this array directly, so
		/// changes reach disk only through Save.
		/// </summary>
		private byte[] data = new byte[BLOCK_SIZE];


		public short HP
		{
			// Little-endian 16-bit value: 0x2C at 0x16 and 0x01 at 0x17 give 0x012C, which is 300.
			// The cast to short makes values of 0x8000 and up negative.
			get { return (short)(data[0x16] | data[0x17] << 8); }
			set { data[0x16] = (byte)(value & 0xff); data[0x17] = (byte)((value >> 8) & 0xff); }
		}
		public byte Attack
		{
			get { return data[0x18]; }
			set { data[0x18] = value; }
		}
		public byte Defense
		{
			get { return data[0x19]; }
			set { data[0x19] = value; }
		}
		public byte Hit
		{
			get { return data[0x1a]; }
			set { data[0x1a] = value; }
		}
		public byte Evade
		{
			get { return data[0x1b]; }
			set { data[0x1b] = value; }
		}
		public byte Magic
		{
			get { return data[0x1c]; }
			set { data[0x1c] = value; }
		}
		public byte MagicDefense
		{
			get { return data[0x1d]; }
			set { data[0x1d] = value; }
		}
		public byte StatusLength
		{
			get { return data[0x1e]; }
			set { data[0x1e] = value; }
		}
		public byte ActionPoints
		{
			get { return data[0x2e]; }
			set { data[0x2e] = value; }
		}
		public short Gold
		{
			// Same little-endian layout as HP, at bytes 0xA2 and 0xA3.
			get { return (short)(data[0xa2] | data[0xa3] << 8); }
			set { data[0xa2] = (byte)(value & 0xff); data[0xa3] = (byte)((value >> 8) & 0xff); }
		}

		#endregion

		#region Derived

		/// <summary>
		/// Indexed by record position, so entry n names the nth record of enemydata.bin; repeated
		/// names belong to separate records.
		/// </summary>
		private static string[] enemynames =
			{"Radius",
			 "Beach Bum",
			 "SandSquirt",
			 "Komodo Pup",
			 "Opah Fish",
			 "Mama Komodo",
			 "Karsh",
			 "Solt",
			 "Peppor",
			 "Tzetze Fly",
			 "Wraith",
			 "Mama Dingo",
			 "Bubba Dingo",
			 "Drongo",
			 "Dodo",
			 "Solt",
			 "Peppor",
			 "Dodo",
			 "Bulb",
			 "Cassowary",
			 "Cuscus",
			 "Quadffid",
			 "Zoah",
			 "Gerridae",
			 "Gloop",
			 "Wraith",
			 "Gobledygook",
			 "Loch Nest",
			 "KingMoaman",
			 "BlueMoaman",
			 "RedMoaman",
			 "Acacia PVT",
			 "Acacia SGT",
			 "Solt",
			 "Peppor",
			 "Ketchop",
			 "WillO'Wisp",
			 "Li'l Boxer",
			 "Big Boxer",
			 "Potty",
			 "Man-Of-War",
			 "Man-At-Arms",
			 "Portalgheist",
			 "Neo-N-Bulb",
			 "Roborg",
			 "Marcy",
			 "Lynx",
			 "Dwarf",
			 "DaggyDwarf",
			 "DaffyDwarf",
			 "Hydra",
			 "Potpourri",
			 "Swarmp Bug",
			 "SnobGoblin",
			 "SnibGoblin",
			 "Quadffid",
			 "Beeba",
			 "Wingapede",
			 "Pentapus",
			 "Harle",
			 "Fargo",
			 "Crossbones",
			 "Wraith",
			 "Dead Beat",
			 "Dead Head",
			 "Scorpiod",
			 "Dwarf",
			 "DaggyDwarf",
			 "DaffyDwarf",
			 "Hi-Ho Tank",
			 "HotDoggity",
			 "CatBurglar",
			 "Lava-boy",
			 "FireDragon",
			 "Karsh",
			 "Zoah",
			 "Marcy",
			 "Paper Boy",
			 "Combat",
			 "Acacia PVT",
			 "Acacia SGT",
			 "Googhoul",
			 "SunOfAGun",
			 "GiantGloop",
			 "Taurusoid",
			 "Cybot",
			 "Alphabat",
			 "Dragoon",
			 "Bunyip",
			 "Bunyip",
			 "Gen. Viper",
			 "Lynx",
			 "TotalChaos",
			 "Porre PVT",
			 "Porre SGT",
			 "Radius",
			 "Mama Dingo",
			 "Bubba Dingo",
			 "Drongo",
			 "Dodo",
			 "Cuscus",
			 "Bulb",
			 "FamilyTree",
			 "Gerridae",
			 "Gloop",
			 "Wraith",
			 "Gobledygook",
			 "Loch Nest",
			 "Witchetty",
			 "Gloop",
			 "Alphabat",
			 "WillO'Wisp",
			 "Airframe",
			 "WightKnight",
			 "Dead Head",
			 "Garai",
			 "Robo Ducky",
			 "Highwayman",
			 "Geos",
			 "Mannequeen",
			 "Tragedienne",
			 "Gremlin",
			 "Miguel",
			 "Shadow Cat",
			 "Tutanshaman",
			 "Lantern Jaw",
			 "Spearfisher",
			 "Roachester",
			 "Hell's Cook",
			 "Porre PVT",
			 "Porre SGT",
			 "Grobyc",
			 "Guillot",
			 "Orlha",
			 "Centaurpede",
			 "De-Hydrate",
			 "Rockroach",
			 "YellowBelly",
			 "Fossicker",
			 "Criosphinx",
			 "EarthDragon",
			 "Lagoonate",
			 "Mantarrey",
			 "Sidesteppa",
			 "WaterDragon",
			 "Lagoonate",
			 "BlackDragon",
			 "HotDoggity",
			 "CatBurglar",
			 "Taurminator",
			 "Lava-boy",
			 "FireDragon",
			 "PreyMantis",
			 "Prehysteric",
			 "Tyrano",
			 "Pterodact",
			 "Wingapede",
			 "GreenDragon",
			 "MegaStarky",
			 "Sky Dragon",
			 "Vita Unus",
			 "Vita Duo",
			 "Vita Tres",
			 "PolisPolice",
			 "Gizmotoid",
			 "Aero-Guard",
			 "Gyroblade",
			 "Bulb",
			 "Fate",
			 "Schoolmates",
			 "JellyBlubba",
			 "RoyalJelly",
			 "Puffy",
			 "Mantarrey",
			 "Sidesteppa",
			 "SnobGoblin",
			 "SnibGoblin",
			 "Lava-boy",
			 "Gurgoyle",
			 "Chamellion",
			 "Cybot",
			 "Myxomycete",
			 "TerraTerror",
			 "Whoot",
			 "Cupoid",
			 "Luxator",
			 "Gravitor",
			 "Aquator",
			 "Pyrotor",
			 "Anemotor",
			 "Terrator",
			 "TimeDevourer",
			 "TimeDevourer",
			 "Malebranche",
			 "Nikki",
			 "Bomber",
			 "Cytoplasm",
			 "Ectoplasm",
			 "Dario",
			 "Solt",
			 "Peppor",
			 "Shadow Cat",
			 "Solt",
			 "Peppor",
			 "Cassowary",
			 "Sage",
			 "Dark Serge",
			 "Dead Beat",
			 "Dummy1",
			 "Dummy2",
			 "Dummy3",
			 "Li'l Boxer",
			 "Big Boxer",
			 "Polly",
			 "Combot",
			 "Slash",
			 "Flea",
			 "Ozzie",
			 "Dragoon",
			 " ",
			 "Cybot",
			 " ",
			 " ",
			 " ",
			 " ",
			 " ",
			 " ",
			 " ",
			 " ",
			 " ",
			 " ",
			 " ",
			 " ",
			 " ",
			 " ",
			 " ",
			 " ",
			 " ",
			 " ",
			 " ",
			 " ",
			 " ",
			 " ",
			 " ",
			 " ",
			 " ",
			 " ",
			 " ",
			 " ",
			 " ",
			 " ",
			 " ",
			 " ",
			 " ",
			 "\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000"};

		public string Name
		{
			// Looks up the name by the index set in Read.
			get { return enemynames[index]; }
		}

		#endregion

		private int index;
		public int Index { get { return index; } }

		#region innate bitfield

		/// <summary>
		/// Eight independent flags share this byte, and each bool property below owns one bit of
		/// it.
		/// </summary>
		public byte Innate
		{
			get { return data[0x01]; }
			set { data[0x01] = value; }
		}
		public bool InnateBit0
		{
			get { return (Innate & 1) != 0; }
			// Each setter ANDs with the complement of its own bit to clear it, then ORs the bit
			// back in when true, so the other seven flags keep their values; for bit 0 the mask is
			// 0xfe.
			set { Innate = (byte)((Innate & 0xfe) | (value ? 1 : 0)); }
		}
		public bool IsAbsorb
		{
			get { return (Innate & 2) != 0; }
			set { Innate = (byte)((Innate & 0xfd) | (value ? 2 : 0)); }
		}
		public bool IsGreen
		{
			get { return (Innate & 4) != 0; }
			set { Innate = (byte)((Innate & 0xfb) | (value ? 4 : 0)); }
		}
		public bool IsWhite
		{
			get { return (Innate & 8) != 0; }
			set { Innate = (byte)((Innate & 0xf7) | (value ? 8 : 0)); }
		}
		public bool IsBlack
		{
			get { return (Innate & 0x10) != 0; }
			set { Innate = (byte)((Innate & 0xef) | (value ? 0x10 : 0)); }
		}
		public bool IsRed
		{
			get { return (Innate & 0x20) != 0; }
			set { Innate = (byte)((Innate & 0xdf) | (value ? 0x20 : 0)); }
		}
		public bool IsYellow
		{
			get { return (Innate & 0x40) != 0; }
			set { Innate = (byte)((Innate & 0xbf) | (value ? 0x40 : 0)); }
		}
		public bool IsBlue
		{
			get { return (Innate & 0x80) != 0; }
			set { Innate = (byte)((Innate & 0x7f) | (value ? 0x80 : 0)); }
		}

		#endregion

		#region doppelgang

		public bool CanDoppelgang
		{
			// Inverted flag: bit 0x80 of byte 0xA6 clear means true, and set means false.
			get { return (data[0xa6] & 0x80) == 0; }
			set
			{
				// Clearing first and setting the bit only for false leaves the other seven bits of
				// byte 0xA6 as they were.
				data[0xa6] &= 0x7f;
				if (!value) data[0xa6] |= 0x80;
			}
		}

		public byte Doppelgang
		{
			get { return data[0x2b]; }
			set { data[0x2b] = value; }
		}
		#endregion

		#region species/attribute bitfields

		public bool IsFloat
		{
			// These flags use the low four bits of byte 0xAF and the top three bits of byte 0xAE.
			// Each setter clears its bit, then sets it only when true.
			get { return (data[0xaf] & 1) != 0; }
			set
			{
				data[0xaf] &= 0xfe;
				if (value) data[0xaf] |= 1;
			}
		}
		public bool IsUndead
		{
			get { return (data[0xaf] & 2) != 0; }
			set
			{
				data[0xaf] &= 0xfd;
				if (value) data[0xaf] |= 2;
			}
		}
		public bool IsSoft
		{
			get { return (data[0xaf] & 4) != 0; }
			set
			{
				data[0xaf] &= 0xfb;
				if (value) data[0xaf] |= 4;
			}
		}
		public bool IsMatter
		{
			get { return (data[0xaf] & 8) != 0; }
			set
			{
				data[0xaf] &= 0xf7;
				if (value) data[0xaf] |= 8;
			}
		}
		public bool IsDragon
		{
			get { return (data[0xae] & 0x20) != 0; }
			set
			{
				data[0xae] &= 0xdf;
				if (value) data[0xae] |= 0x20;
			}
		}
		public bool IsHuman
		{
			get { return (data[0xae] & 0x40) != 0; }
			set
			{
				data[0xae] &= 0xbf;
				if (value) data[0xae] |= 0x40;
			}
		}
		public bool IsDemon
		{
			get { return (data[0xae] & 0x80) != 0; }
			set
			{
				data[0xae] &= 0x7f;
				if (value) data[0xae] |= 0x80;
			}
		}
		#endregion

		#region elements

		/// <summary>
		/// Sets the skill at one level row (0-7) and grid column (0-15). Calls outside that range
		/// are silently ignored, and so is a 49th skill, which the 48-entry list has no room for.
		/// Index 0 means an empty slot. index is not range-checked against the skill table.
		/// </summary>
		public void SetElement(int level, int grid, int index)
		{
			if (level < 0 || level > 7) return;
			if (grid < 0 || grid > 15) return;
			var elements = ElementData.Elements;
			// Works on a decoded copy; data stays untouched until the new layout passes the count
			// check below.
			var e = Elements;
			e[level, grid] = elements[index];
			int filled = 0;
			// The count includes the slot just assigned. Replacing an existing skill leaves it
			// unchanged, while filling a 49th empty slot raises it past the limit.
			foreach (var element in e) if (element.Index > 0) filled++;
			if (filled > 48) return;
			// There are two mask bytes per level, starting at byte 48: level 2, grid 10 gives byte
			// 53, bit 2. Grids 0-7 use a level's first byte and grids 8-15 its second.
			int maskOffset = 48 + level * 2 + grid / 8;
			int bit = grid % 8;
			data[maskOffset] &= (byte)~(1 << bit);
			if (index > 0) data[maskOffset] |= (byte)(1 << bit);

			//try to keep the element order of the bosses to make spell/image addresses predictable
			int count = 0;
			// Rebuilds the whole list in row-then-column order, the same order Elements walks the
			// mask bits when reading, so each set bit lines up with its list entry again.
			for (int j = 0; j < 8; j++)
			{
				for (int i = 0; i < 16; i++)
				{
					if (e[j, i].Index > 0)
					{
						data[64 + count * 2] = (byte)(e[j, i].Index & 0xff);
						// The high byte holds the top bits of the index with 0x40 added: index
						// 0x123 stores 0x23 then 0x41. Elements masks the high byte with 0x3f to
						// drop that flag.
						data[64 + count * 2 + 1] = (byte)(((e[j, i].Index >> 8) | 0x40) & 0xff);
						count++;
						// The list holds 48 entries, from byte 64 to byte 159; the count above
						// keeps the set bits within them.
						if (count >= 48) return;
					}
				}
			}
			// Zeroes the list entries past the last skill so no entries from the old layout
			// remain.
			for (; count < 48; count++)
			{
				data[64 + count * 2] = data[64 + count * 2 + 1] = 0;
			}
		}

		public ElementData[,] Elements
		{
			get
			{
				var elements = ElementData.Elements;
				ElementData[,] ret = new ElementData[8, 16];
				// Holds the 48 packed skill ids starting at byte 64 and the 8 sixteen-bit row
				// masks starting at byte 48.
				short[] elementIds = new short[48];
				short[] masks = new short[8];
				int next = 0;
				for (int i = 0; i < elementIds.Length; i++)
				{
					elementIds[i] = (short)(data[64 + i * 2] | (data[64 + i * 2 + 1] & 0x3f) << 8);
				}
				for (int i = 0; i < masks.Length; i++)
				{
					masks[i] = (short)(data[48 + i * 2] | data[48 + i * 2 + 1] << 8);
				}
				for (int j = 0; j < 8; j++)
				{
					for (int i = 0; i < 16; i++)
					{
						// Each set bit takes the next list entry in turn, so the nth set bit in
						// row-major order maps to list entry n. Clear bits get the empty entry 0.
						if ((masks[j] & (1 << i)) != 0)
						{
							ret[j, i] = elements[elementIds[next]];
							next++;
						}
						else
							ret[j, i] = elements[0];
					}
				}
				return ret;
			}
		}
		#endregion

		#region treasures

		/// <summary>
		/// Selects an 8-byte record in the shared treasure table, so enemies with equal ids read
		/// and write the same drops and steals.
		/// </summary>
		public byte TreasureId
		{
			get { return data[0xa0]; }
			set { data[0xa0] = value; }
		}
		public int NormalDrop
		{
			get
			{
				int id = TreasureId;
				// Treasure record layout is normal drop, rare drop, normal steal, rare steal, each
				// 16-bit little-endian; for id 3 this reads bytes 24 and 25.
				return dropdata[id * 8] | dropdata[id * 8 + 1] << 8;
			}
			set
			{
				int id = TreasureId;
				dropdata[id * 8] = (byte)(value & 0xff);
				dropdata[id * 8 + 1] = (byte)((value >> 8) & 0xff);
			}
		}
		public int RareDrop
		{
			get
			{
				int id = TreasureId;
				return dropdata[id * 8 + 2] | dropdata[id * 8 + 3] << 8;
			}
			set
			{
				int id = TreasureId;
				dropdata[id * 8 + 2] = (byte)(value & 0xff);
				dropdata[id * 8 + 3] = (byte)((value >> 8) & 0xff);
			}
		}
		public int NormalSteal
		{
			get
			{
				int id = TreasureId;
				return dropdata[id * 8 + 4] | dropdata[id * 8 + 5] << 8;
			}
			set
			{
				int id = TreasureId;
				dropdata[id * 8 + 4] = (byte)(value & 0xff);
				dropdata[id * 8 + 5] = (byte)((value >> 8) & 0xff);
			}
		}
		public int RareSteal
		{
			get
			{
				int id = TreasureId;
				return dropdata[id * 8 + 6] | dropdata[id * 8 + 7] << 8;
			}
			set
			{
				int id = TreasureId;
				dropdata[id * 8 + 6] = (byte)(value & 0xff);
				dropdata[id * 8 + 7] = (byte)((value >> 8) & 0xff);
			}
		}
		#endregion

		#region gender

		public byte Gender
		{
			get { return data[21]; }
			set { data[21] = value; }
		}

		#endregion

		/// <summary>
		/// Null until Read sets it; Save and Enemies both read it.
		/// </summary>
		private static EnemyData[] enemies;
		/// <summary>
		/// Array.Clone is shallow. Callers get a new array they can reorder freely, but its
		/// elements are the same objects, so property changes made through it are written by Save.
		/// </summary>
		public static EnemyData[] Enemies { get { return (EnemyData[])enemies.Clone(); } }
	}


}
