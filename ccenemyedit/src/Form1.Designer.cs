namespace ccenemyedit {
  partial class Form1 {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.enemyList = new System.Windows.Forms.ListBox();
      this.label1 = new System.Windows.Forms.Label();
      this.hpBox = new System.Windows.Forms.NumericUpDown();
      this.label2 = new System.Windows.Forms.Label();
      this.attackBox = new System.Windows.Forms.NumericUpDown();
      this.label3 = new System.Windows.Forms.Label();
      this.defenseBox = new System.Windows.Forms.NumericUpDown();
      this.label4 = new System.Windows.Forms.Label();
      this.hitBox = new System.Windows.Forms.NumericUpDown();
      this.label5 = new System.Windows.Forms.Label();
      this.evadeBox = new System.Windows.Forms.NumericUpDown();
      this.label6 = new System.Windows.Forms.Label();
      this.magicBox = new System.Windows.Forms.NumericUpDown();
      this.label7 = new System.Windows.Forms.Label();
      this.magicDefenseBox = new System.Windows.Forms.NumericUpDown();
      this.label8 = new System.Windows.Forms.Label();
      this.statusLengthBox = new System.Windows.Forms.NumericUpDown();
      this.label9 = new System.Windows.Forms.Label();
      this.actionPointsBox = new System.Windows.Forms.NumericUpDown();
      this.label10 = new System.Windows.Forms.Label();
      this.goldBox = new System.Windows.Forms.NumericUpDown();
      this.label11 = new System.Windows.Forms.Label();
      this.genderBox = new System.Windows.Forms.NumericUpDown();
      this.label12 = new System.Windows.Forms.Label();
      this.doppelgangBox = new System.Windows.Forms.NumericUpDown();
      this.label13 = new System.Windows.Forms.Label();
      this.treasureIdBox = new System.Windows.Forms.NumericUpDown();
      this.label14 = new System.Windows.Forms.Label();
      this.normalDropBox = new System.Windows.Forms.NumericUpDown();
      this.label15 = new System.Windows.Forms.Label();
      this.rareDropBox = new System.Windows.Forms.NumericUpDown();
      this.label16 = new System.Windows.Forms.Label();
      this.normalStealBox = new System.Windows.Forms.NumericUpDown();
      this.label17 = new System.Windows.Forms.Label();
      this.rareStealBox = new System.Windows.Forms.NumericUpDown();
      this.innateBit0Box = new System.Windows.Forms.CheckBox();
      this.absorbBox = new System.Windows.Forms.CheckBox();
      this.greenBox = new System.Windows.Forms.CheckBox();
      this.whiteBox = new System.Windows.Forms.CheckBox();
      this.blackBox = new System.Windows.Forms.CheckBox();
      this.redBox = new System.Windows.Forms.CheckBox();
      this.yellowBox = new System.Windows.Forms.CheckBox();
      this.blueBox = new System.Windows.Forms.CheckBox();
      this.canDoppelgangBox = new System.Windows.Forms.CheckBox();
      this.floatBox = new System.Windows.Forms.CheckBox();
      this.undeadBox = new System.Windows.Forms.CheckBox();
      this.softBox = new System.Windows.Forms.CheckBox();
      this.matterBox = new System.Windows.Forms.CheckBox();
      this.dragonBox = new System.Windows.Forms.CheckBox();
      this.humanBox = new System.Windows.Forms.CheckBox();
      this.demonBox = new System.Windows.Forms.CheckBox();
      this.skillGrid = new System.Windows.Forms.DataGridView();
      this.skillBox = new System.Windows.Forms.ComboBox();
      this.saveButton = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.hpBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.attackBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.defenseBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.hitBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.evadeBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.magicBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.magicDefenseBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.statusLengthBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.actionPointsBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.goldBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.genderBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.doppelgangBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.treasureIdBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.normalDropBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rareDropBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.normalStealBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rareStealBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.skillGrid)).BeginInit();
      this.SuspendLayout();
      // 
      // enemyList
      // 
      this.enemyList.Location = new System.Drawing.Point(12, 12);
      this.enemyList.Name = "enemyList";
      this.enemyList.Size = new System.Drawing.Size(200, 446);
      this.enemyList.SelectedIndexChanged += new System.EventHandler(this.enemyList_SelectedIndexChanged);
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(224, 14);
      this.label1.Name = "label1";
      this.label1.Text = "HP";
      // 
      // hpBox
      // 
      this.hpBox.Location = new System.Drawing.Point(320, 12);
      this.hpBox.Maximum = new decimal(new int[] { 32767, 0, 0, 0 });
      this.hpBox.Minimum = new decimal(new int[] { 32768, 0, 0, -2147483648 });
      this.hpBox.Name = "hpBox";
      this.hpBox.Size = new System.Drawing.Size(90, 20);
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(224, 40);
      this.label2.Name = "label2";
      this.label2.Text = "Attack";
      // 
      // attackBox
      // 
      this.attackBox.Location = new System.Drawing.Point(320, 38);
      this.attackBox.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
      this.attackBox.Name = "attackBox";
      this.attackBox.Size = new System.Drawing.Size(90, 20);
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(224, 66);
      this.label3.Name = "label3";
      this.label3.Text = "Defense";
      // 
      // defenseBox
      // 
      this.defenseBox.Location = new System.Drawing.Point(320, 64);
      this.defenseBox.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
      this.defenseBox.Name = "defenseBox";
      this.defenseBox.Size = new System.Drawing.Size(90, 20);
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(224, 92);
      this.label4.Name = "label4";
      this.label4.Text = "Hit";
      // 
      // hitBox
      // 
      this.hitBox.Location = new System.Drawing.Point(320, 90);
      this.hitBox.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
      this.hitBox.Name = "hitBox";
      this.hitBox.Size = new System.Drawing.Size(90, 20);
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Location = new System.Drawing.Point(224, 118);
      this.label5.Name = "label5";
      this.label5.Text = "Evade";
      // 
      // evadeBox
      // 
      this.evadeBox.Location = new System.Drawing.Point(320, 116);
      this.evadeBox.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
      this.evadeBox.Name = "evadeBox";
      this.evadeBox.Size = new System.Drawing.Size(90, 20);
      // 
      // label6
      // 
      this.label6.AutoSize = true;
      this.label6.Location = new System.Drawing.Point(224, 144);
      this.label6.Name = "label6";
      this.label6.Text = "Magic";
      // 
      // magicBox
      // 
      this.magicBox.Location = new System.Drawing.Point(320, 142);
      this.magicBox.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
      this.magicBox.Name = "magicBox";
      this.magicBox.Size = new System.Drawing.Size(90, 20);
      // 
      // label7
      // 
      this.label7.AutoSize = true;
      this.label7.Location = new System.Drawing.Point(224, 170);
      this.label7.Name = "label7";
      this.label7.Text = "Magic Defense";
      // 
      // magicDefenseBox
      // 
      this.magicDefenseBox.Location = new System.Drawing.Point(320, 168);
      this.magicDefenseBox.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
      this.magicDefenseBox.Name = "magicDefenseBox";
      this.magicDefenseBox.Size = new System.Drawing.Size(90, 20);
      // 
      // label8
      // 
      this.label8.AutoSize = true;
      this.label8.Location = new System.Drawing.Point(224, 196);
      this.label8.Name = "label8";
      this.label8.Text = "Status Length";
      // 
      // statusLengthBox
      // 
      this.statusLengthBox.Location = new System.Drawing.Point(320, 194);
      this.statusLengthBox.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
      this.statusLengthBox.Name = "statusLengthBox";
      this.statusLengthBox.Size = new System.Drawing.Size(90, 20);
      // 
      // label9
      // 
      this.label9.AutoSize = true;
      this.label9.Location = new System.Drawing.Point(224, 222);
      this.label9.Name = "label9";
      this.label9.Text = "Action Points";
      // 
      // actionPointsBox
      // 
      this.actionPointsBox.Location = new System.Drawing.Point(320, 220);
      this.actionPointsBox.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
      this.actionPointsBox.Name = "actionPointsBox";
      this.actionPointsBox.Size = new System.Drawing.Size(90, 20);
      // 
      // label10
      // 
      this.label10.AutoSize = true;
      this.label10.Location = new System.Drawing.Point(224, 248);
      this.label10.Name = "label10";
      this.label10.Text = "Gold";
      // 
      // goldBox
      // 
      this.goldBox.Location = new System.Drawing.Point(320, 246);
      this.goldBox.Maximum = new decimal(new int[] { 32767, 0, 0, 0 });
      this.goldBox.Minimum = new decimal(new int[] { 32768, 0, 0, -2147483648 });
      this.goldBox.Name = "goldBox";
      this.goldBox.Size = new System.Drawing.Size(90, 20);
      // 
      // label11
      // 
      this.label11.AutoSize = true;
      this.label11.Location = new System.Drawing.Point(224, 274);
      this.label11.Name = "label11";
      this.label11.Text = "Gender";
      // 
      // genderBox
      // 
      this.genderBox.Location = new System.Drawing.Point(320, 272);
      this.genderBox.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
      this.genderBox.Name = "genderBox";
      this.genderBox.Size = new System.Drawing.Size(90, 20);
      // 
      // label12
      // 
      this.label12.AutoSize = true;
      this.label12.Location = new System.Drawing.Point(224, 300);
      this.label12.Name = "label12";
      this.label12.Text = "Doppelgang";
      // 
      // doppelgangBox
      // 
      this.doppelgangBox.Location = new System.Drawing.Point(320, 298);
      this.doppelgangBox.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
      this.doppelgangBox.Name = "doppelgangBox";
      this.doppelgangBox.Size = new System.Drawing.Size(90, 20);
      // 
      // label13
      // 
      this.label13.AutoSize = true;
      this.label13.Location = new System.Drawing.Point(224, 326);
      this.label13.Name = "label13";
      this.label13.Text = "Treasure Id";
      // 
      // treasureIdBox
      // 
      this.treasureIdBox.Location = new System.Drawing.Point(320, 324);
      this.treasureIdBox.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
      this.treasureIdBox.Name = "treasureIdBox";
      this.treasureIdBox.Size = new System.Drawing.Size(90, 20);
      // 
      // label14
      // 
      this.label14.AutoSize = true;
      this.label14.Location = new System.Drawing.Point(224, 352);
      this.label14.Name = "label14";
      this.label14.Text = "Normal Drop";
      // 
      // normalDropBox
      // 
      this.normalDropBox.Location = new System.Drawing.Point(320, 350);
      this.normalDropBox.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
      this.normalDropBox.Name = "normalDropBox";
      this.normalDropBox.Size = new System.Drawing.Size(90, 20);
      // 
      // label15
      // 
      this.label15.AutoSize = true;
      this.label15.Location = new System.Drawing.Point(224, 378);
      this.label15.Name = "label15";
      this.label15.Text = "Rare Drop";
      // 
      // rareDropBox
      // 
      this.rareDropBox.Location = new System.Drawing.Point(320, 376);
      this.rareDropBox.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
      this.rareDropBox.Name = "rareDropBox";
      this.rareDropBox.Size = new System.Drawing.Size(90, 20);
      // 
      // label16
      // 
      this.label16.AutoSize = true;
      this.label16.Location = new System.Drawing.Point(224, 404);
      this.label16.Name = "label16";
      this.label16.Text = "Normal Steal";
      // 
      // normalStealBox
      // 
      this.normalStealBox.Location = new System.Drawing.Point(320, 402);
      this.normalStealBox.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
      this.normalStealBox.Name = "normalStealBox";
      this.normalStealBox.Size = new System.Drawing.Size(90, 20);
      // 
      // label17
      // 
      this.label17.AutoSize = true;
      this.label17.Location = new System.Drawing.Point(224, 430);
      this.label17.Name = "label17";
      this.label17.Text = "Rare Steal";
      // 
      // rareStealBox
      // 
      this.rareStealBox.Location = new System.Drawing.Point(320, 428);
      this.rareStealBox.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
      this.rareStealBox.Name = "rareStealBox";
      this.rareStealBox.Size = new System.Drawing.Size(90, 20);
      // 
      // innateBit0Box
      // 
      this.innateBit0Box.AutoSize = true;
      this.innateBit0Box.Location = new System.Drawing.Point(430, 12);
      this.innateBit0Box.Name = "innateBit0Box";
      this.innateBit0Box.Text = "Innate bit 0";
      // 
      // absorbBox
      // 
      this.absorbBox.AutoSize = true;
      this.absorbBox.Location = new System.Drawing.Point(430, 38);
      this.absorbBox.Name = "absorbBox";
      this.absorbBox.Text = "Absorb";
      // 
      // greenBox
      // 
      this.greenBox.AutoSize = true;
      this.greenBox.Location = new System.Drawing.Point(430, 64);
      this.greenBox.Name = "greenBox";
      this.greenBox.Text = "Green";
      // 
      // whiteBox
      // 
      this.whiteBox.AutoSize = true;
      this.whiteBox.Location = new System.Drawing.Point(430, 90);
      this.whiteBox.Name = "whiteBox";
      this.whiteBox.Text = "White";
      // 
      // blackBox
      // 
      this.blackBox.AutoSize = true;
      this.blackBox.Location = new System.Drawing.Point(430, 116);
      this.blackBox.Name = "blackBox";
      this.blackBox.Text = "Black";
      // 
      // redBox
      // 
      this.redBox.AutoSize = true;
      this.redBox.Location = new System.Drawing.Point(430, 142);
      this.redBox.Name = "redBox";
      this.redBox.Text = "Red";
      // 
      // yellowBox
      // 
      this.yellowBox.AutoSize = true;
      this.yellowBox.Location = new System.Drawing.Point(430, 168);
      this.yellowBox.Name = "yellowBox";
      this.yellowBox.Text = "Yellow";
      // 
      // blueBox
      // 
      this.blueBox.AutoSize = true;
      this.blueBox.Location = new System.Drawing.Point(430, 194);
      this.blueBox.Name = "blueBox";
      this.blueBox.Text = "Blue";
      // 
      // canDoppelgangBox
      // 
      this.canDoppelgangBox.AutoSize = true;
      this.canDoppelgangBox.Location = new System.Drawing.Point(430, 220);
      this.canDoppelgangBox.Name = "canDoppelgangBox";
      this.canDoppelgangBox.Text = "Can Doppelgang";
      // 
      // floatBox
      // 
      this.floatBox.AutoSize = true;
      this.floatBox.Location = new System.Drawing.Point(430, 246);
      this.floatBox.Name = "floatBox";
      this.floatBox.Text = "Float";
      // 
      // undeadBox
      // 
      this.undeadBox.AutoSize = true;
      this.undeadBox.Location = new System.Drawing.Point(430, 272);
      this.undeadBox.Name = "undeadBox";
      this.undeadBox.Text = "Undead";
      // 
      // softBox
      // 
      this.softBox.AutoSize = true;
      this.softBox.Location = new System.Drawing.Point(430, 298);
      this.softBox.Name = "softBox";
      this.softBox.Text = "Soft";
      // 
      // matterBox
      // 
      this.matterBox.AutoSize = true;
      this.matterBox.Location = new System.Drawing.Point(430, 324);
      this.matterBox.Name = "matterBox";
      this.matterBox.Text = "Matter";
      // 
      // dragonBox
      // 
      this.dragonBox.AutoSize = true;
      this.dragonBox.Location = new System.Drawing.Point(430, 350);
      this.dragonBox.Name = "dragonBox";
      this.dragonBox.Text = "Dragon";
      // 
      // humanBox
      // 
      this.humanBox.AutoSize = true;
      this.humanBox.Location = new System.Drawing.Point(430, 376);
      this.humanBox.Name = "humanBox";
      this.humanBox.Text = "Human";
      // 
      // demonBox
      // 
      this.demonBox.AutoSize = true;
      this.demonBox.Location = new System.Drawing.Point(430, 402);
      this.demonBox.Name = "demonBox";
      this.demonBox.Text = "Demon";
      // 
      // skillGrid
      // 
      this.skillGrid.AllowUserToAddRows = false;
      this.skillGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
      this.skillGrid.Location = new System.Drawing.Point(12, 470);
      this.skillGrid.MultiSelect = false;
      this.skillGrid.Name = "skillGrid";
      this.skillGrid.ReadOnly = true;
      this.skillGrid.Size = new System.Drawing.Size(980, 200);
      this.skillGrid.CurrentCellChanged += new System.EventHandler(this.skillGrid_CurrentCellChanged);
      // 
      // skillBox
      // 
      this.skillBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.skillBox.Location = new System.Drawing.Point(12, 680);
      this.skillBox.Name = "skillBox";
      this.skillBox.Size = new System.Drawing.Size(200, 21);
      this.skillBox.SelectedIndexChanged += new System.EventHandler(this.skillBox_SelectedIndexChanged);
      // 
      // saveButton
      // 
      this.saveButton.Location = new System.Drawing.Point(224, 679);
      this.saveButton.Name = "saveButton";
      this.saveButton.Size = new System.Drawing.Size(90, 23);
      this.saveButton.Text = "Save";
      this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
      // 
      // Form1
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(1004, 714);
      this.Controls.Add(this.saveButton);
      this.Controls.Add(this.skillBox);
      this.Controls.Add(this.skillGrid);
      this.Controls.Add(this.demonBox);
      this.Controls.Add(this.humanBox);
      this.Controls.Add(this.dragonBox);
      this.Controls.Add(this.matterBox);
      this.Controls.Add(this.softBox);
      this.Controls.Add(this.undeadBox);
      this.Controls.Add(this.floatBox);
      this.Controls.Add(this.canDoppelgangBox);
      this.Controls.Add(this.blueBox);
      this.Controls.Add(this.yellowBox);
      this.Controls.Add(this.redBox);
      this.Controls.Add(this.blackBox);
      this.Controls.Add(this.whiteBox);
      this.Controls.Add(this.greenBox);
      this.Controls.Add(this.absorbBox);
      this.Controls.Add(this.innateBit0Box);
      this.Controls.Add(this.rareStealBox);
      this.Controls.Add(this.label17);
      this.Controls.Add(this.normalStealBox);
      this.Controls.Add(this.label16);
      this.Controls.Add(this.rareDropBox);
      this.Controls.Add(this.label15);
      this.Controls.Add(this.normalDropBox);
      this.Controls.Add(this.label14);
      this.Controls.Add(this.treasureIdBox);
      this.Controls.Add(this.label13);
      this.Controls.Add(this.doppelgangBox);
      this.Controls.Add(this.label12);
      this.Controls.Add(this.genderBox);
      this.Controls.Add(this.label11);
      this.Controls.Add(this.goldBox);
      this.Controls.Add(this.label10);
      this.Controls.Add(this.actionPointsBox);
      this.Controls.Add(this.label9);
      this.Controls.Add(this.statusLengthBox);
      this.Controls.Add(this.label8);
      this.Controls.Add(this.magicDefenseBox);
      this.Controls.Add(this.label7);
      this.Controls.Add(this.magicBox);
      this.Controls.Add(this.label6);
      this.Controls.Add(this.evadeBox);
      this.Controls.Add(this.label5);
      this.Controls.Add(this.hitBox);
      this.Controls.Add(this.label4);
      this.Controls.Add(this.defenseBox);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.attackBox);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.hpBox);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.enemyList);
      this.Name = "Form1";
      this.Text = "ccenemyedit";
      ((System.ComponentModel.ISupportInitialize)(this.hpBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.attackBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.defenseBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.hitBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.evadeBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.magicBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.magicDefenseBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.statusLengthBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.actionPointsBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.goldBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.genderBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.doppelgangBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.treasureIdBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.normalDropBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rareDropBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.normalStealBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rareStealBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.skillGrid)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.ListBox enemyList;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.NumericUpDown hpBox;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.NumericUpDown attackBox;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.NumericUpDown defenseBox;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.NumericUpDown hitBox;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.NumericUpDown evadeBox;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.NumericUpDown magicBox;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.NumericUpDown magicDefenseBox;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.NumericUpDown statusLengthBox;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.NumericUpDown actionPointsBox;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.NumericUpDown goldBox;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.NumericUpDown genderBox;
    private System.Windows.Forms.Label label12;
    private System.Windows.Forms.NumericUpDown doppelgangBox;
    private System.Windows.Forms.Label label13;
    private System.Windows.Forms.NumericUpDown treasureIdBox;
    private System.Windows.Forms.Label label14;
    private System.Windows.Forms.NumericUpDown normalDropBox;
    private System.Windows.Forms.Label label15;
    private System.Windows.Forms.NumericUpDown rareDropBox;
    private System.Windows.Forms.Label label16;
    private System.Windows.Forms.NumericUpDown normalStealBox;
    private System.Windows.Forms.Label label17;
    private System.Windows.Forms.NumericUpDown rareStealBox;
    private System.Windows.Forms.CheckBox innateBit0Box;
    private System.Windows.Forms.CheckBox absorbBox;
    private System.Windows.Forms.CheckBox greenBox;
    private System.Windows.Forms.CheckBox whiteBox;
    private System.Windows.Forms.CheckBox blackBox;
    private System.Windows.Forms.CheckBox redBox;
    private System.Windows.Forms.CheckBox yellowBox;
    private System.Windows.Forms.CheckBox blueBox;
    private System.Windows.Forms.CheckBox canDoppelgangBox;
    private System.Windows.Forms.CheckBox floatBox;
    private System.Windows.Forms.CheckBox undeadBox;
    private System.Windows.Forms.CheckBox softBox;
    private System.Windows.Forms.CheckBox matterBox;
    private System.Windows.Forms.CheckBox dragonBox;
    private System.Windows.Forms.CheckBox humanBox;
    private System.Windows.Forms.CheckBox demonBox;
    private System.Windows.Forms.DataGridView skillGrid;
    private System.Windows.Forms.ComboBox skillBox;
    private System.Windows.Forms.Button saveButton;
  }
}
