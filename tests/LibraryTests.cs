/*
 * Tests the library's EnemyData and ElementData directly on hand-made enemydata.bin, treasure.bin
 * and elements.bin files in the current folder. Load writes all three files and reads the skill
 * table before the enemies. Saved saves and returns a slice of the enemy file. The tests pin down
 * the record layout byte by byte: stats, flag bytes and their bit order, the treasure id that
 * picks a shared eight-byte entry, and the packed list of skill ids with its per-level masks.
 */
using System.IO;
using System.Linq;
using cc;
using Xunit;

/// <summary>
/// The library cc on files each test writes into its own folder.
/// </summary>
public class LibraryTests : InFolder
{
    /// <summary>
    /// Writes the three files, a whole skill table of 527 records each with its level set, and
    /// reads them.
    /// </summary>
    private static void Load(byte[] enemies, byte[] treasure)
    {
        File.WriteAllBytes("enemydata.bin", enemies);
        File.WriteAllBytes("treasure.bin", treasure);
        var skills = new byte[527 * ElementData.BLOCK_SIZE];
        for (int i = 0; i < 527; i++)
            skills[i * ElementData.BLOCK_SIZE + 6] = (byte)(i % 8);
        File.WriteAllBytes("elements.bin", skills);
        ElementData.Read();
        EnemyData.Read();
    }

    private static byte[] Saved(int offset, int count)
    {
        EnemyData.Save();
        // Saving writes every table, not only the enemy file that is sliced here.
        return File.ReadAllBytes("enemydata.bin").Skip(offset).Take(count).ToArray();
    }

    [Fact]
    public void ReadListsEveryWholeRecordWithIndexAndName()
    {
        // Only the three whole records become enemies; the 100 spare bytes are dropped. The
        // records are all zero yet get names, so the names do not come from these bytes.
        Load(new byte[3 * EnemyData.BLOCK_SIZE + 100], new byte[16]);
        EnemyData[] enemies = EnemyData.Enemies;
        Assert.Equal(new[] { 0, 1, 2 }, enemies.Select(e => e.Index));
        Assert.Equal(new[] { "Radius", "Beach Bum", "SandSquirt" }, enemies.Select(e => e.Name));
    }

    [Fact]
    public void StatsAreSavedAndReadBack()
    {
        Load(new byte[2 * EnemyData.BLOCK_SIZE], new byte[16]);
        EnemyData enemy = EnemyData.Enemies[1];
        enemy.HP = 10000;
        enemy.Attack = 1;
        enemy.Defense = 2;
        enemy.Hit = 3;
        enemy.Evade = 4;
        enemy.Magic = 5;
        enemy.MagicDefense = 6;
        enemy.StatusLength = 7;
        enemy.ActionPoints = 8;
        enemy.Gold = -2;
        enemy.Gender = 9;
        // 10000 = 0x2710, written little-endian at offset 22 of record 1.
        Assert.Equal(new byte[] { 0x10, 0x27 }, Saved(EnemyData.BLOCK_SIZE + 22, 2));
        // Reading rebuilds the table, so the enemy has to be fetched again.
        EnemyData.Read();
        enemy = EnemyData.Enemies[1];
        Assert.Equal(new[] { 10000, 1, 2, 3, 4, 5, 6, 7, 8, -2, 9 }, new int[] { enemy.HP, enemy.Attack,
            enemy.Defense, enemy.Hit, enemy.Evade, enemy.Magic, enemy.MagicDefense, enemy.StatusLength,
            enemy.ActionPoints, enemy.Gold, enemy.Gender });
    }

    [Fact]
    public void FlagsReadTheirBits()
    {
        var record = new byte[EnemyData.BLOCK_SIZE];
        // 0x83 sets bits 0, 1 and 7, which the array below lists from InnateBit0 in bit order.
        record[0x01] = 0x83;
        record[0x2b] = 7;
        record[0xa6] = 0x80;
        // These two bytes set IsFloat, IsSoft and IsHuman; the setter test adds how the bits are
        // kept.
        record[0xae] = 0x40;
        record[0xaf] = 0x05;
        Load(record, new byte[8]);
        EnemyData enemy = EnemyData.Enemies[0];
        Assert.Equal(new[] { true, true, false, false, false, false, false, true },
            new[] { enemy.InnateBit0, enemy.IsAbsorb, enemy.IsGreen, enemy.IsWhite, enemy.IsBlack, enemy.IsRed,
                enemy.IsYellow, enemy.IsBlue });
        // Bit 7 of 0xa6 is set, and CanDoppelgang reads it inverted.
        Assert.False(enemy.CanDoppelgang);
        Assert.Equal(7, enemy.Doppelgang);
        Assert.Equal(new[] { true, false, true, false, false, true, false },
            new[] { enemy.IsFloat, enemy.IsUndead, enemy.IsSoft, enemy.IsMatter, enemy.IsDragon, enemy.IsHuman,
                enemy.IsDemon });
    }

    [Fact]
    public void BitSettersKeepTheOtherBitsAndDoppelgangIsInverted()
    {
        var record = new byte[EnemyData.BLOCK_SIZE];
        record[0x01] = 0x55;
        record[0xa6] = 0x7f;
        record[0xae] = 0x1f;
        record[0xaf] = 0xf0;
        Load(record, new byte[8]);
        EnemyData enemy = EnemyData.Enemies[0];
        enemy.InnateBit0 = false;
        enemy.IsAbsorb = true;
        enemy.IsYellow = false;
        enemy.IsBlue = true;
        enemy.CanDoppelgang = false;
        enemy.IsFloat = true;
        enemy.IsMatter = true;
        enemy.IsDragon = true;
        enemy.IsDemon = true;
        enemy.IsDemon = false;
        // Worked example: clearing bit 0 and setting bit 1 turns 0x55 into 0x56; clearing bit 6
        // (yellow) and setting bit 7 (blue) then gives 0x96.
        Assert.Equal(0x96, enemy.Innate);
        byte[] saved = Saved(0xa6, 10);
        // Setting CanDoppelgang to false sets bit 7, so 0x7f becomes 0xff. The other bytes only
        // gain bits: 0x1f becomes 0x3f and 0xf0 becomes 0xf9. IsDemon, set and then cleared,
        // leaves no trace.
        Assert.Equal(new byte[] { 0xff, 0x3f, 0xf9 }, new[] { saved[0], saved[8], saved[9] });
        enemy.CanDoppelgang = true;
        Assert.Equal(0x7f, Saved(0xa6, 1)[0]);
        Assert.True(enemy.CanDoppelgang);
    }

    [Fact]
    public void SetElementPutsASkillInTheGrid()
    {
        Load(new byte[EnemyData.BLOCK_SIZE], new byte[8]);
        EnemyData enemy = EnemyData.Enemies[0];
        enemy.SetElement(2, 10, 300);
        ElementData[,] grid = enemy.Elements;
        Assert.Equal("(@)Soothe", grid[2, 10].Name);
        // The level comes from the skill table, not from the row: 300 % 8 = 4.
        Assert.Equal(4, grid[2, 10].Level);
        // The grid has 8 levels of 16 slots, so 127 of its 128 slots stay empty.
        Assert.Equal(127, grid.Cast<ElementData>().Count(e => e.Index == 0));
        // The packed list holds 48 ids: a 49th skill is not set, a full grid's slot still changes.
        for (int slot = 0; slot < 48; slot++)
            enemy.SetElement(slot / 16, slot % 16, 5);
        enemy.SetElement(3, 0, 7);
        // Replacing a filled slot does not grow the list, so it still works when the list is full.
        enemy.SetElement(2, 10, 300);
        Assert.Equal(new[] { 0, 300 }, new[] { enemy.Elements[3, 0].Index, enemy.Elements[2, 10].Index });
    }

    [Fact]
    public void SetElementPacksTheIdsInGridOrderAndEmptiesASlot()
    {
        Load(new byte[EnemyData.BLOCK_SIZE], new byte[8]);
        EnemyData enemy = EnemyData.Enemies[0];
        enemy.SetElement(3, 0, 5);
        enemy.SetElement(0, 15, 7);
        enemy.SetElement(0, 2, 300);
        // Masks of levels 0 and 3, then ids 300, 7, 5 with 0x40 in each high byte.
        Assert.Equal(new byte[] { 0x04, 0x80, 0, 0, 0, 0, 0x01, 0 }, Saved(48, 8));
        // Each level has a 16-bit mask at 48 + 2 × level: level 0 sets bits 2 and 15, level 3 sets
        // bit 0. Ids follow at 64 in grid order: 300 = 0x012C, ORed with 0x4000, gives 0x2c, 0x41.
        Assert.Equal(new byte[] { 0x2c, 0x41, 0x07, 0x40, 0x05, 0x40, 0, 0 }, Saved(64, 8));
        enemy.SetElement(0, 15, 0);
        Assert.Equal(new byte[] { 0x04, 0x00 }, Saved(48, 2));
        // Emptying a slot clears its mask bit and moves the later ids down, with zero filling the
        // freed place.
        Assert.Equal(new byte[] { 0x2c, 0x41, 0x05, 0x40, 0, 0 }, Saved(64, 6));
        Assert.Equal(new[] { 300, 0, 5 }, new[] { enemy.Elements[0, 2].Index, enemy.Elements[0, 15].Index,
            enemy.Elements[3, 0].Index });
    }

    [Fact]
    public void SetElementIgnoresALevelOrGridOutOfRange()
    {
        Load(new byte[EnemyData.BLOCK_SIZE], new byte[8]);
        EnemyData enemy = EnemyData.Enemies[0];
        enemy.SetElement(8, 0, 5);
        enemy.SetElement(-1, 0, 5);
        enemy.SetElement(0, 16, 5);
        enemy.SetElement(0, -1, 5);
        // The 112 bytes are 16 mask bytes plus 48 ids of two bytes each; none of them change.
        Assert.All(Saved(48, 112), b => Assert.Equal(0, b));
    }

    [Fact]
    public void TreasureIdPicksAnEntryOfTheDropTable()
    {
        var record = new byte[EnemyData.BLOCK_SIZE];
        record[0xa0] = 2;
        var treasure = new byte[24];
        treasure[16] = 0x01;
        treasure[17] = 0x02;
        treasure[19] = 0x03;
        treasure[20] = 0x04;
        treasure[22] = 0x05;
        Load(record, treasure);
        EnemyData enemy = EnemyData.Enemies[0];
        Assert.Equal(3, EnemyData.MaxTreasures);
        // Entries are 8 bytes, so id 2 reads bytes 16 to 23 as four little-endian 16-bit values:
        // 0x0201, 0x0300, 0x0004 and 0x0005. A 24-byte file holds 3 entries.
        Assert.Equal(new[] { 0x0201, 0x0300, 0x0004, 0x0005 },
            new[] { enemy.NormalDrop, enemy.RareDrop, enemy.NormalSteal, enemy.RareSteal });
        enemy.RareSteal = 0x1234;
        EnemyData.Save();
        // The rare steal is the last field of the entry, so it sits at 16 + 6 = 22.
        Assert.Equal(new byte[] { 0x34, 0x12 }, File.ReadAllBytes("treasure.bin").Skip(22));
    }

    [Fact]
    public void EnemiesWithOneTreasureIdShareItsEntry()
    {
        var records = new byte[3 * EnemyData.BLOCK_SIZE];
        records[0xa0] = records[2 * EnemyData.BLOCK_SIZE + 0xa0] = 1;
        Load(records, new byte[16]);
        EnemyData[] enemies = EnemyData.Enemies;
        enemies[0].NormalDrop = 77;
        // Enemies 0 and 2 both have id 1, so the drop written through enemy 0 also appears for
        // enemy 2, while enemy 1, with id 0, keeps 0.
        Assert.Equal(new[] { 77, 0, 77 }, enemies.Select(e => e.NormalDrop));
    }

    [Fact]
    public void SkillTableIsReadAndSaved()
    {
        Load(new byte[EnemyData.BLOCK_SIZE], new byte[8]);
        var skills = File.ReadAllBytes("elements.bin");
        // Byte 5 holds the colour flags, byte 8 the attack power and byte 10 the heal power.
        skills[5 * ElementData.BLOCK_SIZE + 5] = 0x27;
        skills[5 * ElementData.BLOCK_SIZE + 8] = 50;
        skills[5 * ElementData.BLOCK_SIZE + 10] = 9;
        File.WriteAllBytes("elements.bin", skills);
        ElementData.Read();
        ElementData skill = ElementData.Elements[5];
        Assert.Equal(new object[] { 5, "IceBlast", (byte)5, (byte)50, (byte)9 },
            new object[] { skill.Index, skill.Name, skill.Level, skill.AttackPower, skill.HealPower });
        Assert.Equal(new[] { true, false, false, true, false, false },
            new[] { skill.IsGreen, skill.IsWhite, skill.IsBlack, skill.IsRed, skill.IsYellow, skill.IsBlue });
        skill.IsWhite = true;
        skill.IsRed = false;
        skill.AttackPower = 60;
        skill.HealPower = 10;
        ElementData.Save();
        // Setting white and clearing red turn 0x27 into 0x0f: bit 3 is set, bit 5 is cleared, and
        // bits 0 to 2 are kept.
        Assert.Equal(new byte[] { 0x0f, 5, 0, 60, 0, 10 },
            File.ReadAllBytes("elements.bin").Skip(5 * ElementData.BLOCK_SIZE + 5).Take(6));
    }
}
