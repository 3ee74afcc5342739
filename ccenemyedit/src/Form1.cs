/*
 * The form loads the element and enemy tables, then binds each numeric box and check box to one
 * enemy field through a getter and setter pair. Choosing an enemy in the list sets the current
 * enemy and calls ShowEnemy, which runs every show action and fills the 8 by 16 skill grid. An
 * edit goes through Change, which writes the value into the current enemy and redraws. The showing
 * flag keeps the events raised by that redraw from writing values back. Both Read calls run before
 * the bindings and lists are built, since those read the loaded tables.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ccenemyedit {
  /// <summary>
  /// The main window: the enemy list, the selected enemy's fields and skill grid, and Save.
  /// </summary>
  public partial class Form1 : Form {
    /// <summary>
    /// One action per bound control that shows the selected enemy's value in it.
    /// </summary>
    private readonly List<Action> shows = new List<Action>();
    /// <summary>
    /// Null until the list first selects an enemy; show and set actions read this field when they
    /// run, not when they are bound.
    /// </summary>
    private EnemyData enemy;
    /// <summary>
    /// True only while ShowEnemy fills the controls, so the change events that filling raises are
    /// dropped by Change instead of being written back into the enemy.
    /// </summary>
    private bool showing;

    public Form1() {
      InitializeComponent();
      ElementData.Read();
      EnemyData.Read();
      // The casts narrow the decimal box value, and the designer's Minimum and Maximum keep it in
      // range: hpBox spans -32768 to 32767, which is exactly the range of short.
      Bind(hpBox, e => e.HP, (e, v) => e.HP = (short)v);
      Bind(attackBox, e => e.Attack, (e, v) => e.Attack = (byte)v);
      Bind(defenseBox, e => e.Defense, (e, v) => e.Defense = (byte)v);
      Bind(hitBox, e => e.Hit, (e, v) => e.Hit = (byte)v);
      Bind(evadeBox, e => e.Evade, (e, v) => e.Evade = (byte)v);
      Bind(magicBox, e => e.Magic, (e, v) => e.Magic = (byte)v);
      Bind(magicDefenseBox, e => e.MagicDefense, (e, v) => e.MagicDefense = (byte)v);
      Bind(statusLengthBox, e => e.StatusLength, (e, v) => e.StatusLength = (byte)v);
      Bind(actionPointsBox, e => e.ActionPoints, (e, v) => e.ActionPoints = (byte)v);
      Bind(goldBox, e => e.Gold, (e, v) => e.Gold = (short)v);
      Bind(genderBox, e => e.Gender, (e, v) => e.Gender = (byte)v);
      Bind(doppelgangBox, e => e.Doppelgang, (e, v) => e.Doppelgang = (byte)v);
      Bind(treasureIdBox, e => e.TreasureId, (e, v) => e.TreasureId = (byte)v);
      Bind(normalDropBox, e => e.NormalDrop, (e, v) => e.NormalDrop = (int)v);
      Bind(rareDropBox, e => e.RareDrop, (e, v) => e.RareDrop = (int)v);
      Bind(normalStealBox, e => e.NormalSteal, (e, v) => e.NormalSteal = (int)v);
      Bind(rareStealBox, e => e.RareSteal, (e, v) => e.RareSteal = (int)v);
      Bind(innateBit0Box, e => e.InnateBit0, (e, v) => e.InnateBit0 = v);
      Bind(absorbBox, e => e.IsAbsorb, (e, v) => e.IsAbsorb = v);
      Bind(greenBox, e => e.IsGreen, (e, v) => e.IsGreen = v);
      Bind(whiteBox, e => e.IsWhite, (e, v) => e.IsWhite = v);
      Bind(blackBox, e => e.IsBlack, (e, v) => e.IsBlack = v);
      Bind(redBox, e => e.IsRed, (e, v) => e.IsRed = v);
      Bind(yellowBox, e => e.IsYellow, (e, v) => e.IsYellow = v);
      Bind(blueBox, e => e.IsBlue, (e, v) => e.IsBlue = v);
      Bind(canDoppelgangBox, e => e.CanDoppelgang, (e, v) => e.CanDoppelgang = v);
      Bind(floatBox, e => e.IsFloat, (e, v) => e.IsFloat = v);
      Bind(undeadBox, e => e.IsUndead, (e, v) => e.IsUndead = v);
      Bind(softBox, e => e.IsSoft, (e, v) => e.IsSoft = v);
      Bind(matterBox, e => e.IsMatter, (e, v) => e.IsMatter = v);
      Bind(dragonBox, e => e.IsDragon, (e, v) => e.IsDragon = v);
      Bind(humanBox, e => e.IsHuman, (e, v) => e.IsHuman = v);
      Bind(demonBox, e => e.IsDemon, (e, v) => e.IsDemon = v);
      // The id picks an 8-byte entry of the drop table, so it may not reach past its last entry.
      treasureIdBox.Maximum = Math.Min(byte.MaxValue, EnemyData.MaxTreasures - 1);
      skillGrid.ColumnCount = 16;
      skillGrid.RowCount = 8;
      // Item i is skill i, so the selected index is the id that SetElement takes.
      foreach (ElementData element in ElementData.Elements)
        skillBox.Items.Add(element.Name);
      foreach (EnemyData e in EnemyData.Enemies)
        enemyList.Items.Add(e.Index + ": " + e.Name);
      if (enemyList.Items.Count > 0)
        enemyList.SelectedIndex = 0;
    }

    /// <summary>
    /// Because both lambdas read the enemy field when they run, one binding serves whichever enemy
    /// is selected.
    /// </summary>
    private void Bind(NumericUpDown box, Func<EnemyData, decimal> get, Action<EnemyData, decimal> set) {
      shows.Add(() => box.Value = get(enemy));
      box.ValueChanged += (sender, e) => Change(() => set(enemy, box.Value));
    }

    private void Bind(CheckBox box, Func<EnemyData, bool> get, Action<EnemyData, bool> set) {
      shows.Add(() => box.Checked = get(enemy));
      box.CheckedChanged += (sender, e) => Change(() => set(enemy, box.Checked));
    }

    /// <summary>
    /// Applies a change the user made, then shows the enemy again: a new treasure id shows that
    /// entry's items, and a new skill shows the repacked grid.
    /// </summary>
    private void Change(Action change) {
      if (showing)
        return;
      change();
      ShowEnemy();
    }

    private void ShowEnemy() {
      showing = true;
      foreach (Action show in shows)
        show();
      ElementData[,] elements = enemy.Elements;
      // Rows are levels and columns are grid slots, while the DataGridView indexer takes column
      // first, so the indices appear swapped between the two arrays.
      for (int level = 0; level < 8; level++)
        for (int grid = 0; grid < 16; grid++)
          skillGrid[grid, level].Value = elements[level, grid].Name;
      DataGridViewCell cell = skillGrid.CurrentCell;
      // Setting SelectedIndex raises skillBox_SelectedIndexChanged, which Change ignores here
      // because showing is still true.
      if (cell != null)
        skillBox.SelectedIndex = elements[cell.RowIndex, cell.ColumnIndex].Index;
      showing = false;
    }

    private void enemyList_SelectedIndexChanged(object sender, EventArgs e) {
      // Items were added in Enemies order, so the list index is also the enemy index.
      enemy = EnemyData.Enemies[enemyList.SelectedIndex];
      ShowEnemy();
    }

    private void skillGrid_CurrentCellChanged(object sender, EventArgs e) {
      // The grid can set a current cell before the list has chosen an enemy, so that case is
      // skipped.
      if (enemy != null)
        ShowEnemy();
    }

    private void skillBox_SelectedIndexChanged(object sender, EventArgs e) {
      DataGridViewCell cell = skillGrid.CurrentCell;
      // With no current cell there is no slot to place the chosen skill in, so the choice is
      // dropped.
      if (cell != null)
        Change(() => enemy.SetElement(cell.RowIndex, cell.ColumnIndex, skillBox.SelectedIndex));
    }

    private void saveButton_Click(object sender, EventArgs e) {
      // The enemies are held in shared static state, so every edit since loading is saved, not
      // just the shown enemy.
      EnemyData.Save();
    }
  }
}
