/*
 * Drives the editor's main form through its named controls, the way a user would. Each test starts
 * with the data files copied into a data folder inside the new empty current folder that InFolder
 * sets up. Edits in the boxes and grid go straight into the shared static tables,
 * EnemyData.Enemies and ElementData. Saved files are checked either as raw bytes or through
 * Decode, a separate LZSS reader that must turn each .lzs back into exactly its .bin. Dispose
 * closes the form before InFolder restores the old current folder and deletes the test folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ccenemyedit;
using Xunit;

/// <summary>
/// The program as it is started: Form1 on a copy of stubs/data in data\ of the test's folder.
/// </summary>
public class EditorTests : InFolder
{
    private readonly Form1 form;

    public EditorTests()
    {
        // The copies must exist before Form1 is built. The first test checks its lists right after
        // construction, with no load step in between.
        Directory.CreateDirectory("data");
        // The source is the data folder beside the test binaries, while the target path is
        // relative, so the copies land in this test's own folder.
        foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data")))
            File.Copy(file, Path.Combine("data", Path.GetFileName(file)));
        form = new Form1();
        form.Show();
    }

    public override void Dispose()
    {
        // The form is disposed first, while its folder still exists and is still current.
        form.Dispose();
        base.Dispose();
    }

    private T Find<T>(string name) where T : Control
    {
        // Search covers nested controls, and Single throws unless exactly one control has the
        // name, so a renamed or duplicated control fails the test.
        return (T)form.Controls.Find(name, true).Single();
    }

    private void Select(int enemy)
    {
        // The form shows whichever enemy the list selects, so the boxes checked after this call
        // belong to that enemy.
        Find<ListBox>("enemyList").SelectedIndex = enemy;
    }

    /// <summary>
    /// A small LZSS decoder of the .lzs layout; returns the data and hands out the header word.
    /// </summary>
    private static byte[] Decode(byte[] lzs, out int header)
    {
        Assert.Equal("sszl", Encoding.ASCII.GetString(lzs, 0, 4));
        // BitConverter uses the machine's byte order, which is little-endian on the usual x86 and
        // x64 hosts and so matches the layout.
        int length = BitConverter.ToInt32(lzs, 4);
        header = BitConverter.ToInt32(lzs, 8);
        var window = new byte[4096];
        var output = new List<byte>();
        // The window position starts where Lzss.Compress starts it, and the items start at byte
        // 12, after the magic, the length and the header.
        int r = 0xFEE, p = 12;
        // Every output byte also goes into the window at once. A match that overlaps its own
        // output therefore repeats bytes it has just written: a reference to r - 1 with count 5
        // repeats the last byte five times.
        Action<byte> put = b => { output.Add(b); window[r] = b; r = (r + 1) & 0xFFF; };
        while (output.Count < length)
        {
            // Each flag byte covers the next eight items, lowest bit first: a 1 bit marks a
            // literal byte, a 0 bit a two-byte reference.
            int flags = lzs[p++];
            // Decoding stops mid-byte once the length is reached, so the unused bits of the last
            // flag byte are ignored.
            for (int bit = 0; bit < 8 && output.Count < length; bit++)
            {
                if ((flags >> bit & 1) != 0)
                    put(lzs[p++]);
                else
                {
                    // Worked example: bytes 0xEE, 0xF2 give position 0xEE | 0xF0 << 4 = 0xFEE and
                    // count 2 + 3 = 5.
                    int position = lzs[p] | (lzs[p + 1] & 0xF0) << 4;
                    int count = (lzs[p + 1] & 0x0F) + 3;
                    p += 2;
                    for (int k = 0; k < count; k++)
                        put(window[(position + k) & 0xFFF]);
                }
            }
        }
        // The reader must stop exactly at the end of the file, so trailing bytes, such as the tail
        // of a longer file that was overwritten in place, fail here.
        Assert.Equal(lzs.Length, p);
        return output.ToArray();
    }

    [Fact]
    public void OpeningListsEveryEnemyAndLoadsTheSkillTable()
    {
        Assert.Equal(new[] { "0: Radius", "1: Beach Bum", "2: SandSquirt", "3: Komodo Pup", "4: Opah Fish" },
            Find<ListBox>("enemyList").Items.Cast<string>());
        // The skill box lists the whole table of 527 skills.
        Assert.Equal(527, Find<ComboBox>("skillBox").Items.Count);
        Assert.Equal("Fireball", Find<DataGridView>("skillGrid")[1, 0].Value);
    }

    [Fact]
    public void StatBoxesShowAndChangeTheSelectedEnemy()
    {
        var stats = new Dictionary<string, Func<EnemyData, int>>
        {
            { "hpBox", e => e.HP }, { "attackBox", e => e.Attack }, { "defenseBox", e => e.Defense },
            { "hitBox", e => e.Hit }, { "evadeBox", e => e.Evade }, { "magicBox", e => e.Magic },
            { "magicDefenseBox", e => e.MagicDefense }, { "statusLengthBox", e => e.StatusLength },
            { "actionPointsBox", e => e.ActionPoints }, { "goldBox", e => e.Gold }, { "genderBox", e => e.Gender },
        };
        Select(3);
        EnemyData enemy = EnemyData.Enemies[3];
        // 999 is the HP that the copied data holds for enemy 3.
        Assert.Equal(999, Find<NumericUpDown>("hpBox").Value);
        int value = 100;
        foreach (var stat in stats)
        {
            // Each box gets its own value from 101 upward, and the enemy object fetched before the
            // edit must show it at once.
            Find<NumericUpDown>(stat.Key).Value = ++value;
            Assert.Equal(value, stat.Value(enemy));
        }
        // Gold is signed, so the box must accept negative values.
        Find<NumericUpDown>("goldBox").Value = -300;
        Assert.Equal(-300, enemy.Gold);
    }

    [Fact]
    public void FlagBoxesShowAndChangeTheSelectedEnemy()
    {
        var flags = new Dictionary<string, Func<EnemyData, bool>>
        {
            { "innateBit0Box", e => e.InnateBit0 }, { "absorbBox", e => e.IsAbsorb }, { "greenBox", e => e.IsGreen },
            { "whiteBox", e => e.IsWhite }, { "blackBox", e => e.IsBlack }, { "redBox", e => e.IsRed },
            { "yellowBox", e => e.IsYellow }, { "blueBox", e => e.IsBlue },
            { "canDoppelgangBox", e => e.CanDoppelgang }, { "floatBox", e => e.IsFloat },
            { "undeadBox", e => e.IsUndead }, { "softBox", e => e.IsSoft }, { "matterBox", e => e.IsMatter },
            { "dragonBox", e => e.IsDragon }, { "humanBox", e => e.IsHuman }, { "demonBox", e => e.IsDemon },
        };
        Select(1);
        EnemyData enemy = EnemyData.Enemies[1];
        // In the copied data, enemy 1 cannot doppelgang.
        Assert.False(Find<CheckBox>("canDoppelgangBox").Checked);
        foreach (var flag in flags)
        {
            CheckBox box = Find<CheckBox>(flag.Key);
            bool value = !flag.Value(enemy);
            // This first proves that the box showed the enemy's current flag; it is then flipped.
            Assert.NotEqual(value, box.Checked);
            box.Checked = value;
            Assert.Equal(value, flag.Value(enemy));
        }
        Find<NumericUpDown>("doppelgangBox").Value = 42;
        Assert.Equal(42, enemy.Doppelgang);
    }

    [Fact]
    public void PickingASkillByNameSetsTheSlot()
    {
        DataGridView grid = Find<DataGridView>("skillGrid");
        ComboBox skills = Find<ComboBox>("skillBox");
        // The grid indexer takes column then row: the column is the slot and the row is the level,
        // so this cell is Elements[2, 5].
        grid.CurrentCell = grid[5, 2];
        // An empty slot shows entry 0 in the combo box.
        Assert.Equal(0, skills.SelectedIndex);
        // The combo box index equals the skill's index in the table, so 7 stores Fireball.
        skills.SelectedIndex = 7;
        Assert.Equal("Fireball", grid[5, 2].Value);
        grid.CurrentCell = grid[0, 0];
        // Moving to a filled cell selects its skill in the combo box.
        Assert.Equal("AquaBeam", skills.SelectedItem);
        skills.SelectedIndex = 0;
        // Entry 0 is what this code uses for an empty slot. Elements[0, 1] and Elements[2, 3] keep
        // the values that came with the copied data.
        ElementData[,] elements = EnemyData.Enemies[0].Elements;
        Assert.Equal(new[] { 0, 7, 7, 300 },
            new[] { elements[0, 0].Index, elements[0, 1].Index, elements[2, 5].Index, elements[2, 3].Index });
        // With 48 skills set, the list is full and a 49th pick leaves its slot empty.
        for (int slot = 0; slot < 48; slot++)
            EnemyData.Enemies[0].SetElement(slot / 16, slot % 16, 5);
        grid.CurrentCell = grid[0, 3];
        skills.SelectedIndex = 7;
        // The combo box falls back to 0, and the slot stays empty, shown as "dummy".
        Assert.Equal(new object[] { 0, "dummy" }, new object[] { skills.SelectedIndex, grid[0, 3].Value });
    }

    [Fact]
    public void TreasureIdIsBoundedToTheTableAndShowsItsEntry()
    {
        NumericUpDown id = Find<NumericUpDown>("treasureIdBox");
        // The maximum only allows ids of entries that exist in the treasure table.
        Assert.Equal(EnemyData.MaxTreasures - 1, id.Maximum);
        id.Value = 2;
        EnemyData enemy = EnemyData.Enemies[0];
        Assert.Equal(2, enemy.TreasureId);
        Assert.Equal(new decimal[] { 0x101, 0x202, 0, 0x303 },
            new[] { "normalDropBox", "rareDropBox", "normalStealBox", "rareStealBox" }.Select(n => Find<NumericUpDown>(n).Value));
        Find<NumericUpDown>("rareStealBox").Value = 4000;
        Find<NumericUpDown>("normalStealBox").Value = 60000;
        // Values above 32767 are accepted, consistent with the two-byte unsigned fields that
        // LibraryTests writes.
        Assert.Equal(new[] { 4000, 60000 }, new[] { enemy.RareSteal, enemy.NormalSteal });
        Select(3);
        // Entries are shared by id rather than copied per enemy, so enemy 3 shows the 4000 written
        // through enemy 0.
        Assert.Equal(4000, Find<NumericUpDown>("rareStealBox").Value);
    }

    [Fact]
    public void SaveWritesBothTablesAndTheirCompressedCopies()
    {
        // Older, longer copies are replaced whole.
        File.WriteAllBytes("data\\enemydata.lzs", new byte[5000]);
        File.WriteAllBytes("data\\treasure.lzs", new byte[5000]);
        Find<NumericUpDown>("hpBox").Value = 1234;
        Find<NumericUpDown>("normalDropBox").Value = 99;
        // PerformClick runs the Save button's handler.
        Find<Button>("saveButton").PerformClick();
        byte[] enemies = File.ReadAllBytes("data\\enemydata.bin");
        byte[] treasure = File.ReadAllBytes("data\\treasure.bin");
        // HP is a little-endian 16-bit value at offset 22 of the record: 1234 = 0x04D2.
        Assert.Equal(new byte[] { 0xd2, 0x04 }, enemies.Skip(22).Take(2));
        // The first two bytes are the normal drop of treasure entry 0.
        Assert.Equal(new byte[] { 99, 0 }, treasure.Take(2));
        int header;
        // Decode's final length check also proves that the old 5000-byte file was replaced rather
        // than overwritten in place.
        Assert.Equal(enemies, Decode(File.ReadAllBytes("data\\enemydata.lzs"), out header));
        Assert.Equal(-192738304, header);
        Assert.Equal(treasure, Decode(File.ReadAllBytes("data\\treasure.lzs"), out header));
        Assert.Equal(218300928, header);
    }

    [Fact]
    public void SkillTableSaveWritesElementsBinBack()
    {
        byte[] skills = File.ReadAllBytes("data\\elements.bin");
        // Emptying the file first proves that Save writes the table from memory.
        File.WriteAllBytes("data\\elements.bin", new byte[0]);
        ElementData.Save();
        Assert.Equal(skills, File.ReadAllBytes("data\\elements.bin"));
    }

    [Fact]
    public void CompressionFindsMatchesAcrossTheWholeWindowAndDecodesBack()
    {
        // Zeros match the starting window, a run overlaps its own copy, a counter repeats only
        // every 5000 bytes so that the window wraps, and the bytes before the last run are unique.
        var data = new byte[20000];
        for (int i = 600; i < 900; i++)
            data[i] = 0xAB;
        for (int i = 900; i < data.Length; i++)
            data[i] = (byte)(i % 5000 * 7 / 13 ^ i / 5000);
        // A plain MemoryStream, so Compress wraps it in its own BitStream.
        var output = new MemoryStream();
        Lzss.Compress(new MemoryStream(data), output, 0x01020304);
        byte[] lzs = output.ToArray();
        int header;
        Assert.Equal(data, Decode(lzs, out header));
        Assert.Equal(0x01020304, header);
        // The length is passed as the failure message, so a failing run shows it.
        Assert.True(lzs.Length < data.Length / 2, lzs.Length.ToString());
    }
}
