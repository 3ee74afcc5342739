using System.IO;

namespace ccenemyedit
{
  /// <summary>
  /// One enemy record: a raw 176-byte block from enemydata.bin whose properties read and write
  /// fixed offsets in place. The record list and the treasure table are static and shared by every
  /// record.
  /// </summary>
  public class EnemyData
  {
    public const int BLOCK_SIZE = 176;
    private byte[] data = new byte[176];
    /// <summary>
    /// Looked up by record position, so the order must match enemydata.bin. A file with more
    /// records than names makes Name throw.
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
    /// Both tables stay null until Read runs. Every static member and the drop and steal properties
    /// depend on it.
    /// </summary>
    private static byte[] dropdata = (byte[]) null;
    private static EnemyData[] enemies = (EnemyData[]) null;
    private int index;

    public static void Read()
    {
      FileStream fileStream1 = new FileStream("data\\enemydata.bin", FileMode.Open, FileAccess.Read);
      try
      {
        // The record count is the file length divided by 176. A trailing partial block is dropped
        // and never written back.
        EnemyData.enemies = new EnemyData[(int) ((Stream) fileStream1).Length / 176];
        for (int index = 0; index < EnemyData.enemies.Length; ++index)
        {
          EnemyData.enemies[index] = new EnemyData();
          ((Stream) fileStream1).Read(EnemyData.enemies[index].data, 0, 176);
          // The position in the file, which ties each record to its name.
          EnemyData.enemies[index].index = index;
        }
      }
      finally
      {
        if (fileStream1 != null)
          ((Stream) fileStream1).Dispose();
      }
      FileStream fileStream2 = new FileStream("data\\treasure.bin", FileMode.Open, FileAccess.Read);
      try
      {
        EnemyData.dropdata = new byte[((Stream) fileStream2).Length];
        ((Stream) fileStream2).Read(EnemyData.dropdata, 0, EnemyData.dropdata.Length);
      }
      finally
      {
        if (fileStream2 != null)
          ((Stream) fileStream2).Dispose();
      }
    }

    /// <summary>
    /// Each table is written raw first. Its .lzs copy is then compressed from that file on disk, so
    /// the raw stream must be closed before the compressing pass opens it.
    /// </summary>
    public static void Save()
    {
      FileStream fileStream1 = new FileStream("data\\enemydata.bin", FileMode.OpenOrCreate);
      try
      {
        foreach (EnemyData enemy in EnemyData.enemies)
          ((Stream) fileStream1).Write(enemy.data, 0, 176);
      }
      finally
      {
        if (fileStream1 != null)
          ((Stream) fileStream1).Dispose();
      }
      BitStream bitStream1 = new BitStream((Stream) new FileStream("data\\enemydata.lzs", FileMode.Create), true);
      try
      {
        FileStream fileStream2 = new FileStream("data\\enemydata.bin", FileMode.Open);
        try
        {
          Lzss.Compress((Stream) fileStream2, (Stream) bitStream1, -192738304);
        }
        finally
        {
          if (fileStream2 != null)
            ((Stream) fileStream2).Dispose();
        }
      }
      finally
      {
        if (bitStream1 != null)
          bitStream1.Dispose();
      }
      FileStream fileStream3 = new FileStream("data\\treasure.bin", FileMode.OpenOrCreate);
      try
      {
        ((Stream) fileStream3).Write(EnemyData.dropdata, 0, EnemyData.dropdata.Length);
      }
      finally
      {
        if (fileStream3 != null)
          ((Stream) fileStream3).Dispose();
      }
      BitStream bitStream2 = new BitStream((Stream) new FileStream("data\\treasure.lzs", FileMode.Create), true);
      try
      {
        FileStream fileStream2 = new FileStream("data\\treasure.bin", FileMode.Open);
        try
        {
          Lzss.Compress((Stream) fileStream2, (Stream) bitStream2, 218300928);
        }
        finally
        {
          if (fileStream2 != null)
            ((Stream) fileStream2).Dispose();
        }
      }
      finally
      {
        if (bitStream2 != null)
          bitStream2.Dispose();
      }
    }

    public static int MaxTreasures
    {
      get
      {
        // Eight bytes per entry, holding four 16-bit little-endian item ids.
        return EnemyData.dropdata.Length / 8;
      }
    }

    /// <summary>
    /// Stored little-endian at bytes 22-23 and read as signed, so values above 32767 come back
    /// negative. Bytes 0x10 0x27 give 10000.
    /// </summary>
    public short HP
    {
      get
      {
        return (short) ((uint) this.data[22] | (uint) this.data[23] << 8);
      }
      set
      {
        // Low byte first, then the high byte.
        this.data[22] = (byte) ((int) value & (int) byte.MaxValue);
        this.data[23] = (byte) ((int) value >> 8 & (int) byte.MaxValue);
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

    /// <summary>
    /// Same signed 16-bit little-endian layout as HP, at bytes 162-163.
    /// </summary>
    public short Gold
    {
      get
      {
        return (short) ((uint) this.data[162] | (uint) this.data[163] << 8);
      }
      set
      {
        this.data[162] = (byte) ((int) value & (int) byte.MaxValue);
        this.data[163] = (byte) ((int) value >> 8 & (int) byte.MaxValue);
      }
    }

    public string Name
    {
      get
      {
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
    /// Byte 1 holds eight flags: bit 0 is unnamed here, bit 1 is absorb, and bits 2 to 7 are the
    /// six colours. Each flag setter below changes one bit and keeps the rest.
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
        return ((int) this.Innate & 1) != 0;
      }
      set
      {
        this.Innate = (byte) ((uint) this.Innate & 254U | (!value ? 0U : 1U));
      }
    }

    public bool IsAbsorb
    {
      get
      {
        return ((int) this.Innate & 2) != 0;
      }
      set
      {
        this.Innate = (byte) ((uint) this.Innate & 253U | (!value ? 0U : 2U));
      }
    }

    public bool IsGreen
    {
      get
      {
        return ((int) this.Innate & 4) != 0;
      }
      set
      {
        this.Innate = (byte) ((uint) this.Innate & 251U | (!value ? 0U : 4U));
      }
    }

    public bool IsWhite
    {
      get
      {
        return ((int) this.Innate & 8) != 0;
      }
      set
      {
        this.Innate = (byte) ((uint) this.Innate & 247U | (!value ? 0U : 8U));
      }
    }

    public bool IsBlack
    {
      get
      {
        return ((int) this.Innate & 16) != 0;
      }
      set
      {
        this.Innate = (byte) ((uint) this.Innate & 239U | (!value ? 0U : 16U));
      }
    }

    public bool IsRed
    {
      get
      {
        return ((int) this.Innate & 32) != 0;
      }
      set
      {
        this.Innate = (byte) ((uint) this.Innate & 223U | (!value ? 0U : 32U));
      }
    }

    public bool IsYellow
    {
      get
      {
        return ((int) this.Innate & 64) != 0;
      }
      set
      {
        this.Innate = (byte) ((uint) this.Innate & 191U | (!value ? 0U : 64U));
      }
    }

    public bool IsBlue
    {
      get
      {
        return ((int) this.Innate & 128) != 0;
      }
      set
      {
        this.Innate = (byte) ((uint) this.Innate & 127U | (!value ? 0U : 128U));
      }
    }

    /// <summary>
    /// Inverted: a set bit 7 in byte 166 means the enemy cannot be copied, so a clear bit reads as
    /// true.
    /// </summary>
    public bool CanDoppelgang
    {
      get
      {
        return ((int) this.data[166] & 128) == 0;
      }
      set
      {
        // Clear the bit first, then set it again only when copying is disallowed.
        this.data[166] &= (byte) 127;
        if (value)
          return;
        this.data[166] |= (byte) 128;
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
    /// Byte 175 bits 0 to 3 hold float, undead, soft and matter. Byte 174 bits 5 to 7 hold dragon,
    /// human and demon. All other bits of both bytes are kept.
    /// </summary>
    public bool IsFloat
    {
      get
      {
        return (int) this.data[175] % 2 != 0;
      }
      set
      {
        this.data[175] &= (byte) 254;
        if (!value)
          return;
        this.data[175] |= (byte) 1;
      }
    }

    public bool IsUndead
    {
      get
      {
        return ((int) this.data[175] & 2) != 0;
      }
      set
      {
        this.data[175] &= (byte) 253;
        if (!value)
          return;
        this.data[175] |= (byte) 2;
      }
    }

    public bool IsSoft
    {
      get
      {
        return ((int) this.data[175] & 4) != 0;
      }
      set
      {
        this.data[175] &= (byte) 251;
        if (!value)
          return;
        this.data[175] |= (byte) 4;
      }
    }

    public bool IsMatter
    {
      get
      {
        return ((int) this.data[175] & 8) != 0;
      }
      set
      {
        this.data[175] &= (byte) 247;
        if (!value)
          return;
        this.data[175] |= (byte) 8;
      }
    }

    public bool IsDragon
    {
      get
      {
        return ((int) this.data[174] & 32) != 0;
      }
      set
      {
        this.data[174] &= (byte) 223;
        if (!value)
          return;
        this.data[174] |= (byte) 32;
      }
    }

    public bool IsHuman
    {
      get
      {
        return ((int) this.data[174] & 64) != 0;
      }
      set
      {
        this.data[174] &= (byte) 191;
        if (!value)
          return;
        this.data[174] |= (byte) 64;
      }
    }

    public bool IsDemon
    {
      get
      {
        return ((int) this.data[174] & 128) != 0;
      }
      set
      {
        this.data[174] &= (byte) 127;
        if (!value)
          return;
        this.data[174] |= (byte) 128;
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
      if (level < 0 || level > 7 || (grid < 0 || grid > 15))
        return;
      ElementData[] elements = ElementData.Elements;
      // Must be read before the mask changes. The getter pairs stored ids with set mask bits, so
      // reading it afterwards would shift later ids onto the wrong cells.
      ElementData[,] eles = this.Elements;
      eles[level, grid] = elements[index];
      int filled = 0;
      foreach (ElementData element in eles)
        if (element.Index > 0)
          ++filled;
      if (filled > 48)
        return;
      // Each level has two mask bytes, the low one for columns 0-7. Level 2, grid 10 gives byte
      // 53, bit 2.
      int maskOffset = 48 + level * 2 + grid / 8;
      int bit = grid % 8;
      this.data[maskOffset] &= (byte) ~(1 << bit);
      // Index 0 marks an empty cell, so only a nonzero id sets the bit.
      if (index > 0)
        this.data[maskOffset] |= (byte) (1 << bit);
      // Ids are repacked in row-major order of the filled cells, which is the order the getter
      // consumes them in.
      int count = 0;
      for (int row = 0; row < 8; ++row)
      {
        for (int column = 0; column < 16; ++column)
        {
          if (eles[row, column].Index > 0)
          {
            this.data[64 + count * 2] = (byte) ((uint) eles[row, column].Index & (uint) byte.MaxValue);
            // Bit 6 is set on every stored high byte. The getter masks it off with 63.
            this.data[64 + count * 2 + 1] = (byte) (((int) eles[row, column].Index >> 8 | 64) & (int) byte.MaxValue);
            ++count;
            // Only 48 ids fit; the count above keeps the filled cells within them.
            if (count >= 48)
              return;
          }
        }
      }
      // Unused slots are zeroed so ids from removed cells do not linger.
      for (; count < 48; ++count)
        this.data[64 + count * 2] = this.data[64 + count * 2 + 1] = (byte) 0;
    }

    /// <summary>
    /// Builds a fresh grid on each read, so changing the returned array does not touch the record.
    /// Use SetElement to change a cell.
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
          elementIds[i] = (short) ((uint) this.data[64 + i * 2] | (uint) (ushort) ((uint) this.data[64 + i * 2 + 1] & 63U) << 8);
        for (int i = 0; i < masks.Length; ++i)
          masks[i] = (short) ((uint) this.data[48 + i * 2] | (uint) this.data[48 + i * 2 + 1] << 8);
        for (int row = 0; row < 8; ++row)
        {
          for (int column = 0; column < 16; ++column)
          {
            // Each set bit takes the next id in order, so the id list must stay in step with the
            // mask bits. Cells with a clear bit get entry 0.
            if (((int) masks[row] & 1 << column) != 0)
              grid[row, column] = elements[(int) elementIds[next++]];
            else
              grid[row, column] = elements[0];
          }
        }
        return grid;
      }
    }

    /// <summary>
    /// An index into the shared treasure table. Enemies with the same id share one entry, so
    /// editing one enemy's drops or steals changes the others too.
    /// </summary>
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

    /// <summary>
    /// The entry's fields at offsets 0, 2, 4 and 6 are normal drop, rare drop, normal steal and
    /// rare steal, each little-endian.
    /// </summary>
    public int NormalDrop
    {
      get
      {
        int treasureId = (int) this.TreasureId;
        return (int) EnemyData.dropdata[treasureId * 8] | (int) EnemyData.dropdata[treasureId * 8 + 1] << 8;
      }
      set
      {
        int treasureId = (int) this.TreasureId;
        // Only the low 16 bits of the value are stored.
        EnemyData.dropdata[treasureId * 8] = (byte) ((uint) value & (uint) byte.MaxValue);
        EnemyData.dropdata[treasureId * 8 + 1] = (byte) (value >> 8 & (int) byte.MaxValue);
      }
    }

    public int RareDrop
    {
      get
      {
        int treasureId = (int) this.TreasureId;
        return (int) EnemyData.dropdata[treasureId * 8 + 2] | (int) EnemyData.dropdata[treasureId * 8 + 3] << 8;
      }
      set
      {
        int treasureId = (int) this.TreasureId;
        EnemyData.dropdata[treasureId * 8 + 2] = (byte) ((uint) value & (uint) byte.MaxValue);
        EnemyData.dropdata[treasureId * 8 + 3] = (byte) (value >> 8 & (int) byte.MaxValue);
      }
    }

    public int NormalSteal
    {
      get
      {
        int treasureId = (int) this.TreasureId;
        return (int) EnemyData.dropdata[treasureId * 8 + 4] | (int) EnemyData.dropdata[treasureId * 8 + 5] << 8;
      }
      set
      {
        int treasureId = (int) this.TreasureId;
        EnemyData.dropdata[treasureId * 8 + 4] = (byte) ((uint) value & (uint) byte.MaxValue);
        EnemyData.dropdata[treasureId * 8 + 5] = (byte) (value >> 8 & (int) byte.MaxValue);
      }
    }

    public int RareSteal
    {
      get
      {
        int treasureId = (int) this.TreasureId;
        return (int) EnemyData.dropdata[treasureId * 8 + 6] | (int) EnemyData.dropdata[treasureId * 8 + 7] << 8;
      }
      set
      {
        int treasureId = (int) this.TreasureId;
        EnemyData.dropdata[treasureId * 8 + 6] = (byte) ((uint) value & (uint) byte.MaxValue);
        EnemyData.dropdata[treasureId * 8 + 7] = (byte) (value >> 8 & (int) byte.MaxValue);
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

    /// <summary>
    /// Copies the array but not the records, so edits made through the returned objects reach the
    /// data that Save writes. This throws if Read has not run.
    /// </summary>
    public static EnemyData[] Enemies
    {
      get
      {
        return (EnemyData[]) EnemyData.enemies.Clone();
      }
    }
  }
}
