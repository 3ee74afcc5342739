/*
 * Loads enemy records and a shared treasure table from two binary files, lets callers edit each
 * record's fields in place, and writes both back. Read must run first. It splits enemydata.bin
 * into 176-byte records, each kept as its own byte array along with its position, and it loads
 * treasure.bin whole into one static array. Each property reads or writes fixed offsets of a
 * record's array, with multi-byte values little-endian and flags as single bits; drop and steal
 * values go through the record's treasure id into the shared table. Save writes the records and
 * the table back in order, then passes each raw file through Lzss.Compress into the matching .lzs
 * file.
 */
using System.IO;

namespace ccenemyedit
{
  public class EnemyData
  {
    /// <summary>
    /// Size of one enemy record in bytes. Read and Save step through the file in units of this
    /// size, and every offset the properties use lies below it.
    /// </summary>
    public const int BLOCK_SIZE = 176;
    /// <summary>
    /// Raw bytes of one record. The properties read and change it in place, and Save writes it out
    /// as it stands.
    /// </summary>
    private byte[] data = new byte[BLOCK_SIZE];
    /// <summary>
    /// Names are looked up by record position rather than stored in the record. Entries repeat
    /// where several records share a name, and Name needs an entry for every record Read creates.
    /// </summary>
    private static string[] enemynames = new string[]
    {
      "Radius",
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
      " ",
      " ",
      " ",
      " ",
      "\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000"
    };

    /// <summary>
    /// The whole treasure table, shared by all enemies; each 8-byte entry holds four 16-bit values
    /// and is selected by TreasureId. It stays null until Read runs.
    /// </summary>
    private static byte[] dropdata = null;
    /// <summary>
    /// All records in file order. This stays null until Read runs, so Save and Enemies need Read to
    /// have run first.
    /// </summary>
    private static EnemyData[] enemies = null;
    /// <summary>
    /// Position of the record in the file, set once by Read; it is the key into the name table.
    /// </summary>
    private int index;

    public static void Read()
    {
      using (FileStream stream = new FileStream("data\\enemydata.bin", FileMode.Open, FileAccess.Read))
      {
        // Integer division drops any trailing bytes short of a full record. For example, a
        // 1000-byte file gives 5 records (880 bytes), and the last 120 bytes are not loaded.
        EnemyData.enemies = new EnemyData[(int) stream.Length / BLOCK_SIZE];
        for (int index = 0; index < EnemyData.enemies.Length; ++index)
        {
          EnemyData.enemies[index] = new EnemyData();
          stream.Read(EnemyData.enemies[index].data, 0, BLOCK_SIZE);
          EnemyData.enemies[index].index = index;
        }
      }
      using (FileStream stream = new FileStream("data\\treasure.bin", FileMode.Open, FileAccess.Read))
      {
        // The treasure file is loaded whole with no structure imposed here; MaxTreasures and the
        // drop properties divide it into 8-byte entries.
        EnemyData.dropdata = new byte[stream.Length];
        stream.Read(EnemyData.dropdata, 0, EnemyData.dropdata.Length);
      }
    }

    public static void Save()
    {
      // Records are written back to back in array order, so the file keeps the layout Read
      // expects.
      using (FileStream stream = new FileStream("data\\enemydata.bin", FileMode.OpenOrCreate))
      {
        foreach (EnemyData enemy in EnemyData.enemies)
          stream.Write(enemy.data, 0, BLOCK_SIZE);
      }
      // The raw file is closed by the block above before it is reopened here, so the compressor
      // reads the bytes just written.
      using (BitStream bitStream = new BitStream(new FileStream("data\\enemydata.lzs", FileMode.Create), true))
      using (FileStream stream = new FileStream("data\\enemydata.bin", FileMode.Open))
        Lzss.Compress(stream, bitStream, -192738304);
      // The table is written back as one block, and the same write-close-then-compress order
      // follows for it.
      using (FileStream stream = new FileStream("data\\treasure.bin", FileMode.OpenOrCreate))
        stream.Write(EnemyData.dropdata, 0, EnemyData.dropdata.Length);
      using (BitStream bitStream = new BitStream(new FileStream("data\\treasure.lzs", FileMode.Create), true))
      using (FileStream stream = new FileStream("data\\treasure.bin", FileMode.Open))
        Lzss.Compress(stream, bitStream, 218300928);
    }

    public static int MaxTreasures
    {
      get
      {
        // Counts whole 8-byte entries, so a 2048-byte file gives 256. TreasureId is a byte, so it
        // can address at most 256 entries.
        return EnemyData.dropdata.Length / 8;
      }
    }

    public short HP
    {
      get
      {
        // Little-endian signed 16-bit value: bytes 0x2C, 0x01 give 300, and a high byte of 0x80 or
        // more reads as negative.
        return (short) (this.data[22] | this.data[23] << 8);
      }
      set
      {
        // Splits the value into low and high bytes. For example, -1 becomes 0xFF, 0xFF and reads
        // back as -1.
        this.data[22] = (byte) (value & byte.MaxValue);
        this.data[23] = (byte) (value >> 8 & byte.MaxValue);
      }
    }

    public byte Attack
    {
      get
      {
        return this.data[24];
      }
      set
      {
        this.data[24] = value;
      }
    }

    public byte Defense
    {
      get
      {
        return this.data[25];
      }
      set
      {
        this.data[25] = value;
      }
    }

    public byte Hit
    {
      get
      {
        return this.data[26];
      }
      set
      {
        this.data[26] = value;
      }
    }

    public byte Evade
    {
      get
      {
        return this.data[27];
      }
      set
      {
        this.data[27] = value;
      }
    }

    public byte Magic
    {
      get
      {
        return this.data[28];
      }
      set
      {
        this.data[28] = value;
      }
    }

    public byte MagicDefense
    {
      get
      {
        return this.data[29];
      }
      set
      {
        this.data[29] = value;
      }
    }

    public byte StatusLength
    {
      get
      {
        return this.data[30];
      }
      set
      {
        this.data[30] = value;
      }
    }

    public byte ActionPoints
    {
      get
      {
        return this.data[46];
      }
      set
      {
        this.data[46] = value;
      }
    }

    public short Gold
    {
      get
      {
        // Same little-endian signed layout as HP, so stored amounts above 32767 read as negative.
        return (short) (this.data[162] | this.data[163] << 8);
      }
      set
      {
        this.data[162] = (byte) (value & byte.MaxValue);
        this.data[163] = (byte) (value >> 8 & byte.MaxValue);
      }
    }

    public string Name
    {
      get
      {
        // Depends only on position, so a record past the table's end throws
        // IndexOutOfRangeException.
        return EnemyData.enemynames[this.index];
      }
    }

    public int Index
    {
      get
      {
        return this.index;
      }
    }

    /// <summary>
    /// Byte 1 is a bit field; the eight bool properties below each own one bit of it, from bit 0 up
    /// to bit 7.
    /// </summary>
    public byte Innate
    {
      get
      {
        return this.data[1];
      }
      set
      {
        this.data[1] = value;
      }
    }

    public bool InnateBit0
    {
      get
      {
        return (this.Innate & 1) != 0;
      }
      set
      {
        // Clears bit 0 with mask 254, then ORs in the new value, leaving the other seven bits as
        // they were.
        this.Innate = (byte) (this.Innate & 254 | (value ? 1 : 0));
      }
    }

    public bool IsAbsorb
    {
      get
      {
        return (this.Innate & 2) != 0;
      }
      set
      {
        this.Innate = (byte) (this.Innate & 253 | (value ? 2 : 0));
      }
    }

    public bool IsGreen
    {
      get
      {
        return (this.Innate & 4) != 0;
      }
      set
      {
        // Example: with Innate 0x02, setting true gives 0x02 & 251 | 4 = 0x06, and setting false
        // on 0x06 gives 0x02.
        this.Innate = (byte) (this.Innate & 251 | (value ? 4 : 0));
      }
    }

    public bool IsWhite
    {
      get
      {
        return (this.Innate & 8) != 0;
      }
      set
      {
        this.Innate = (byte) (this.Innate & 247 | (value ? 8 : 0));
      }
    }

    public bool IsBlack
    {
      get
      {
        return (this.Innate & 16) != 0;
      }
      set
      {
        this.Innate = (byte) (this.Innate & 239 | (value ? 16 : 0));
      }
    }

    public bool IsRed
    {
      get
      {
        return (this.Innate & 32) != 0;
      }
      set
      {
        this.Innate = (byte) (this.Innate & 223 | (value ? 32 : 0));
      }
    }

    public bool IsYellow
    {
      get
      {
        return (this.Innate & 64) != 0;
      }
      set
      {
        this.Innate = (byte) (this.Innate & 191 | (value ? 64 : 0));
      }
    }

    public bool IsBlue
    {
      get
      {
        return (this.Innate & 128) != 0;
      }
      set
      {
        this.Innate = (byte) (this.Innate & 127 | (value ? 128 : 0));
      }
    }

    /// <summary>
    /// Inverted flag: bit 7 of byte 166 set reads as false, and clear reads as true.
    /// </summary>
    public bool CanDoppelgang
    {
      get
      {
        return (this.data[166] & 128) == 0;
      }
      set
      {
        // Clears the bit first, then sets it only when the value is false, so true leaves it
        // clear.
        this.data[166] &= 127;
        if (value)
          return;
        this.data[166] |= 128;
      }
    }

    public byte Doppelgang
    {
      get
      {
        return this.data[43];
      }
      set
      {
        this.data[43] = value;
      }
    }

    /// <summary>
    /// Bits 0 to 3 of byte 175 hold this flag and the next three. Each setter clears only its own
    /// bit before setting it, so the other bits of the byte are kept.
    /// </summary>
    public bool IsFloat
    {
      get
      {
        return (this.data[175] & 1) != 0;
      }
      set
      {
        this.data[175] &= 254;
        if (!value)
          return;
        this.data[175] |= 1;
      }
    }

    public bool IsUndead
    {
      get
      {
        return (this.data[175] & 2) != 0;
      }
      set
      {
        this.data[175] &= 253;
        if (!value)
          return;
        this.data[175] |= 2;
      }
    }

    public bool IsSoft
    {
      get
      {
        return (this.data[175] & 4) != 0;
      }
      set
      {
        this.data[175] &= 251;
        if (!value)
          return;
        this.data[175] |= 4;
      }
    }

    public bool IsMatter
    {
      get
      {
        return (this.data[175] & 8) != 0;
      }
      set
      {
        this.data[175] &= 247;
        if (!value)
          return;
        this.data[175] |= 8;
      }
    }

    /// <summary>
    /// Bits 5 to 7 of byte 174 hold this flag and the next two, with the same clear-then-set
    /// setters.
    /// </summary>
    public bool IsDragon
    {
      get
      {
        return (this.data[174] & 32) != 0;
      }
      set
      {
        this.data[174] &= 223;
        if (!value)
          return;
        this.data[174] |= 32;
      }
    }

    public bool IsHuman
    {
      get
      {
        return (this.data[174] & 64) != 0;
      }
      set
      {
        this.data[174] &= 191;
        if (!value)
          return;
        this.data[174] |= 64;
      }
    }

    public bool IsDemon
    {
      get
      {
        return (this.data[174] & 128) != 0;
      }
      set
      {
        this.data[174] &= 127;
        if (!value)
          return;
        this.data[174] |= 128;
      }
    }

    /// <summary>
    /// Puts element index at cell (level, grid) of the 8x16 grid. It updates the presence mask at
    /// bytes 48-63 and rebuilds the packed id list at bytes 64-159. An out-of-range level or grid
    /// is ignored, and so is a 49th element, which the 48-id list has no room for. Index is not
    /// checked against the element table.
    /// </summary>
    public void SetElement(int level, int grid, int index)
    {
      if (level < 0 || level > 7 || grid < 0 || grid > 15)
        return;
      ElementData[] elements = ElementData.Elements;
      // Elements builds a fresh grid from the stored bytes, so this copy can be changed without
      // touching the record until the writes below.
      ElementData[,] eles = this.Elements;
      eles[level, grid] = elements[index];
      // Counts occupied cells after the change. If the count exceeds 48, the method returns before
      // any byte is written, leaving the record as it was.
      int filled = 0;
      foreach (ElementData element in eles)
        if (element.Index > 0)
          ++filled;
      if (filled > 48)
        return;
      // Each level has a 16-bit little-endian mask at bytes 48-63, with columns 0-7 in its low
      // byte and 8-15 in its high byte. For example, level 3, grid 10 gives byte 48 + 6 + 1 = 55,
      // bit 2, which the getter reads as bit 10 of mask 3.
      int maskOffset = 48 + level * 2 + grid / 8;
      int bit = grid % 8;
      // The bit is cleared first and set only for a nonzero index, so index 0 empties the cell.
      this.data[maskOffset] &= (byte) ~(1 << bit);
      if (index > 0)
        this.data[maskOffset] |= (byte) (1 << bit);
      // The id list is rewritten in row-major order, the same order in which the Elements getter
      // hands ids to set mask bits; any other order would pair ids with the wrong cells.
      int count = 0;
      for (int row = 0; row < 8; ++row)
      {
        for (int column = 0; column < 16; ++column)
        {
          if (eles[row, column].Index > 0)
          {
            this.data[64 + count * 2] = (byte) (eles[row, column].Index & byte.MaxValue);
            // The high byte holds bits 8 and up of the id and also sets 64. The getter masks the
            // high byte with 63, so that bit does not change the id read back.
            this.data[64 + count * 2 + 1] = (byte) ((eles[row, column].Index >> 8 | 64) & byte.MaxValue);
            ++count;
            // Only 48 ids fit; the count above keeps the filled cells within them.
            if (count >= 48)
              return;
          }
        }
      }
      // Zeroes the unused slots so that ids from an earlier, longer list are not left behind.
      for (; count < 48; ++count)
        this.data[64 + count * 2] = this.data[64 + count * 2 + 1] = 0;
    }

    /// <summary>
    /// Returns a new grid on each call, so changes to it are not stored; SetElement is the way to
    /// write a cell.
    /// </summary>
    public ElementData[,] Elements
    {
      get
      {
        ElementData[] elements = ElementData.Elements;
        ElementData[,] grid = new ElementData[8, 16];
        short[] elementIds = new short[48];
        short[] masks = new short[8];
        int next = 0;
        for (int i = 0; i < elementIds.Length; ++i)
          elementIds[i] = (short) (this.data[64 + i * 2] | (this.data[64 + i * 2 + 1] & 63) << 8);
        for (int i = 0; i < masks.Length; ++i)
          masks[i] = (short) (this.data[48 + i * 2] | this.data[48 + i * 2 + 1] << 8);
        for (int row = 0; row < 8; ++row)
        {
          for (int column = 0; column < 16; ++column)
          {
            // Set mask bits take list ids in turn, row by row and column by column, and clear bits
            // get elements[0]. For example, if only row 0 columns 2 and 5 are set, list ids 0 and
            // 1 fill those two cells.
            if ((masks[row] & 1 << column) != 0)
              grid[row, column] = elements[elementIds[next++]];
            else
              grid[row, column] = elements[0];
          }
        }
        return grid;
      }
    }

    public byte TreasureId
    {
      get
      {
        return this.data[160];
      }
      set
      {
        this.data[160] = value;
      }
    }

    public int NormalDrop
    {
      get
      {
        // Several enemies can share a TreasureId and so share this entry; a change made through
        // one shows in all of them.
        int treasureId = this.TreasureId;
        // Offsets 0-1 of the entry, unsigned little-endian, from 0 to 65535; for example,
        // TreasureId 3 reads bytes 24 and 25. The setter keeps only the low 16 bits of the value.
        return EnemyData.dropdata[treasureId * 8] | EnemyData.dropdata[treasureId * 8 + 1] << 8;
      }
      set
      {
        int treasureId = this.TreasureId;
        EnemyData.dropdata[treasureId * 8] = (byte) (value & byte.MaxValue);
        EnemyData.dropdata[treasureId * 8 + 1] = (byte) (value >> 8 & byte.MaxValue);
      }
    }

    public int RareDrop
    {
      get
      {
        int treasureId = this.TreasureId;
        // Offsets 2-3 of the same entry; NormalSteal and RareSteal use offsets 4-5 and 6-7.
        return EnemyData.dropdata[treasureId * 8 + 2] | EnemyData.dropdata[treasureId * 8 + 3] << 8;
      }
      set
      {
        int treasureId = this.TreasureId;
        EnemyData.dropdata[treasureId * 8 + 2] = (byte) (value & byte.MaxValue);
        EnemyData.dropdata[treasureId * 8 + 3] = (byte) (value >> 8 & byte.MaxValue);
      }
    }

    public int NormalSteal
    {
      get
      {
        int treasureId = this.TreasureId;
        return EnemyData.dropdata[treasureId * 8 + 4] | EnemyData.dropdata[treasureId * 8 + 5] << 8;
      }
      set
      {
        int treasureId = this.TreasureId;
        EnemyData.dropdata[treasureId * 8 + 4] = (byte) (value & byte.MaxValue);
        EnemyData.dropdata[treasureId * 8 + 5] = (byte) (value >> 8 & byte.MaxValue);
      }
    }

    public int RareSteal
    {
      get
      {
        int treasureId = this.TreasureId;
        return EnemyData.dropdata[treasureId * 8 + 6] | EnemyData.dropdata[treasureId * 8 + 7] << 8;
      }
      set
      {
        int treasureId = this.TreasureId;
        EnemyData.dropdata[treasureId * 8 + 6] = (byte) (value & byte.MaxValue);
        EnemyData.dropdata[treasureId * 8 + 7] = (byte) (value >> 8 & byte.MaxValue);
      }
    }

    public byte Gender
    {
      get
      {
        return this.data[21];
      }
      set
      {
        this.data[21] = value;
      }
    }

    public static EnemyData[] Enemies
    {
      get
      {
        // Clone copies the array but not the records, so callers can reorder their copy freely
        // while edits through a record's properties still reach what Save writes.
        return (EnemyData[]) EnemyData.enemies.Clone();
      }
    }
  }
}
