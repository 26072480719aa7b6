using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
namespace XDS_Tool
{
    public partial class MainForm : Form
    {

        System.ComponentModel.IContainer components;
        /// <summary>
        /// SubItems[1], [2] and [3] in MainForm rely on the column order NO., Device ID, Chip type,
        /// Progress; keep that order when editing the designer.
        /// </summary>
        ListView LstDevice;
        Button BtnList;
        Button BtnProg;
       ColumnHeader sn;
        ColumnHeader deviceid;
      ColumnHeader chip;
     ColumnHeader result;
        MenuStrip Menu_System;

        ToolStripMenuItem 帮助ToolStripMenuItem;
       ToolStripMenuItem ToolMenuAbout;
        GroupBox groupBox1;
        GroupBox groupBox2;
      PictureBox pictureBox1;
      RadioButton RadioEPV;
       RadioButton RadioEP;
        RadioButton RadioE;
     CheckBox CheckCCFG;
        CheckBox CheckDisloader;
      CheckBox CheckWPP;
       CheckBox CheckLD;
       TextBox TxtPages;
       Button BtnClearLast;
        Button BtnLoadFile;
        TextBox TxtHexFileSec;
       TextBox TxtHexfileOne;
        CheckBox CheckHexFileSec;
        CheckBox CheckHexFileOne;
        ProgressBar ProgressBar;
       Button BtnPrompt;
        RadioButton RadioEM;

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Wires the CheckedChanged handlers that MainForm_Load relies on when it selects the
        /// default action.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.LstDevice = new System.Windows.Forms.ListView();
            this.sn = new System.Windows.Forms.ColumnHeader();
            this.deviceid = new System.Windows.Forms.ColumnHeader();
            this.chip = new System.Windows.Forms.ColumnHeader();
            this.result = new System.Windows.Forms.ColumnHeader();
            this.BtnList = new System.Windows.Forms.Button();
            this.BtnProg = new System.Windows.Forms.Button();
            this.Menu_System = new System.Windows.Forms.MenuStrip();
            this.帮助ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolMenuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.BtnClearLast = new System.Windows.Forms.Button();
            this.BtnLoadFile = new System.Windows.Forms.Button();
            this.TxtHexFileSec = new System.Windows.Forms.TextBox();
            this.TxtHexfileOne = new System.Windows.Forms.TextBox();
            this.CheckHexFileSec = new System.Windows.Forms.CheckBox();
            this.CheckHexFileOne = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.RadioEM = new System.Windows.Forms.RadioButton();
            this.RadioEPV = new System.Windows.Forms.RadioButton();
            this.RadioEP = new System.Windows.Forms.RadioButton();
            this.RadioE = new System.Windows.Forms.RadioButton();
            this.CheckCCFG = new System.Windows.Forms.CheckBox();
            this.CheckDisloader = new System.Windows.Forms.CheckBox();
            this.CheckWPP = new System.Windows.Forms.CheckBox();
            this.CheckLD = new System.Windows.Forms.CheckBox();
            this.TxtPages = new System.Windows.Forms.TextBox();
            this.ProgressBar = new System.Windows.Forms.ProgressBar();
            this.BtnPrompt = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.Menu_System.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // LstDevice
            // 
            this.LstDevice.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.LstDevice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LstDevice.CheckBoxes = true;
            this.LstDevice.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.sn,
            this.deviceid,
            this.chip,
            this.result});
            this.LstDevice.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LstDevice.FullRowSelect = true;
            this.LstDevice.GridLines = true;
            this.LstDevice.Location = new System.Drawing.Point(201, 37);
            this.LstDevice.MultiSelect = false;
            this.LstDevice.Name = "LstDevice";
            this.LstDevice.Size = new System.Drawing.Size(595, 231);
            this.LstDevice.TabIndex = 0;
            this.LstDevice.UseCompatibleStateImageBehavior = false;
            this.LstDevice.View = System.Windows.Forms.View.Details;
            this.LstDevice.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.LstDevice_ItemChecked);
            this.LstDevice.Click += new System.EventHandler(this.LstDevice_Click);
            // 
            // sn
            // 
            this.sn.Text = "NO.";
            // 
            // deviceid
            // 
            this.deviceid.Text = "Device ID";
            this.deviceid.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.deviceid.Width = 200;
            // 
            // chip
            // 
            this.chip.Text = "Chip type";
            this.chip.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.chip.Width = 120;
            // 
            // result
            // 
            this.result.Text = "Progress";
            this.result.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.result.Width = 125;
            // 
            // BtnList
            // 
            this.BtnList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnList.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnList.Location = new System.Drawing.Point(677, 277);
            this.BtnList.Name = "BtnList";
            this.BtnList.Size = new System.Drawing.Size(119, 30);
            this.BtnList.TabIndex = 1;
            this.BtnList.Text = "Refresh";
            this.BtnList.UseVisualStyleBackColor = true;
            this.BtnList.Click += new System.EventHandler(this.BtnList_Click);
            // 
            // BtnProg
            // 
            this.BtnProg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnProg.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnProg.Location = new System.Drawing.Point(199, 538);
            this.BtnProg.Name = "BtnProg";
            this.BtnProg.Size = new System.Drawing.Size(597, 33);
            this.BtnProg.TabIndex = 0;
            this.BtnProg.Text = "Perform actions";
            this.BtnProg.UseVisualStyleBackColor = true;
            this.BtnProg.Click += new System.EventHandler(this.BtnProg_Click);
            // 
            // Menu_System
            // 
            this.Menu_System.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.帮助ToolStripMenuItem});
            this.Menu_System.Location = new System.Drawing.Point(0, 0);
            this.Menu_System.Name = "Menu_System";
            this.Menu_System.Size = new System.Drawing.Size(805, 25);
            this.Menu_System.TabIndex = 5;
            this.Menu_System.Text = "menuStrip1";
            // 
            // 帮助ToolStripMenuItem
            // 
            this.帮助ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolMenuAbout});
            this.帮助ToolStripMenuItem.Name = "帮助ToolStripMenuItem";
            this.帮助ToolStripMenuItem.Size = new System.Drawing.Size(47, 21);
            this.帮助ToolStripMenuItem.Text = "Help";
            // 
            // ToolMenuAbout
            // 
            this.ToolMenuAbout.Name = "ToolMenuAbout";
            this.ToolMenuAbout.Size = new System.Drawing.Size(111, 22);
            this.ToolMenuAbout.Text = "About";
            this.ToolMenuAbout.Click += new System.EventHandler(this.ToolMenuAbout_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.BtnClearLast);
            this.groupBox1.Controls.Add(this.BtnLoadFile);
            this.groupBox1.Controls.Add(this.TxtHexFileSec);
            this.groupBox1.Controls.Add(this.TxtHexfileOne);
            this.groupBox1.Controls.Add(this.CheckHexFileSec);
            this.groupBox1.Controls.Add(this.CheckHexFileOne);
            this.groupBox1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox1.Location = new System.Drawing.Point(201, 305);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(595, 107);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Hex Files";
            // 
            // BtnClearLast
            // 
            this.BtnClearLast.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnClearLast.Location = new System.Drawing.Point(512, 70);
            this.BtnClearLast.Name = "BtnClearLast";
            this.BtnClearLast.Size = new System.Drawing.Size(77, 26);
            this.BtnClearLast.TabIndex = 3;
            this.BtnClearLast.Text = "Clear";
            this.BtnClearLast.UseVisualStyleBackColor = true;
            this.BtnClearLast.Click += new System.EventHandler(this.BtnClearLast_Click);
            // 
            // BtnLoadFile
            // 
            this.BtnLoadFile.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnLoadFile.Location = new System.Drawing.Point(512, 28);
            this.BtnLoadFile.Name = "BtnLoadFile";
            this.BtnLoadFile.Size = new System.Drawing.Size(77, 26);
            this.BtnLoadFile.TabIndex = 3;
            this.BtnLoadFile.Text = "Browse...";
            this.BtnLoadFile.UseVisualStyleBackColor = true;
            this.BtnLoadFile.Click += new System.EventHandler(this.BtnLoadFile_Click);
            // 
            // TxtHexFileSec
            // 
            this.TxtHexFileSec.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.TxtHexFileSec.Location = new System.Drawing.Point(108, 71);
            this.TxtHexFileSec.Name = "TxtHexFileSec";
            this.TxtHexFileSec.ReadOnly = true;
            this.TxtHexFileSec.Size = new System.Drawing.Size(398, 23);
            this.TxtHexFileSec.TabIndex = 2;
            // 
            // TxtHexfileOne
            // 
            this.TxtHexfileOne.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.TxtHexfileOne.Location = new System.Drawing.Point(108, 28);
            this.TxtHexfileOne.Name = "TxtHexfileOne";
            this.TxtHexfileOne.ReadOnly = true;
            this.TxtHexfileOne.Size = new System.Drawing.Size(398, 23);
            this.TxtHexfileOne.TabIndex = 2;
            // 
            // CheckHexFileSec
            // 
            this.CheckHexFileSec.AutoSize = true;
            this.CheckHexFileSec.Location = new System.Drawing.Point(16, 73);
            this.CheckHexFileSec.Name = "CheckHexFileSec";
            this.CheckHexFileSec.Size = new System.Drawing.Size(78, 21);
            this.CheckHexFileSec.TabIndex = 1;
            this.CheckHexFileSec.Text = "Program";
            this.CheckHexFileSec.UseVisualStyleBackColor = true;
            // 
            // CheckHexFileOne
            // 
            this.CheckHexFileOne.AutoSize = true;
            this.CheckHexFileOne.Location = new System.Drawing.Point(16, 30);
            this.CheckHexFileOne.Name = "CheckHexFileOne";
            this.CheckHexFileOne.Size = new System.Drawing.Size(78, 21);
            this.CheckHexFileOne.TabIndex = 0;
            this.CheckHexFileOne.Text = "Program";
            this.CheckHexFileOne.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.RadioEM);
            this.groupBox2.Controls.Add(this.RadioEPV);
            this.groupBox2.Controls.Add(this.RadioEP);
            this.groupBox2.Controls.Add(this.RadioE);
            this.groupBox2.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox2.Location = new System.Drawing.Point(201, 414);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(269, 118);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Action";
            // 
            // RadioEM
            // 
            this.RadioEM.AutoSize = true;
            this.RadioEM.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.RadioEM.Location = new System.Drawing.Point(16, 22);
            this.RadioEM.Name = "RadioEM";
            this.RadioEM.Size = new System.Drawing.Size(137, 21);
            this.RadioEM.TabIndex = 3;
            this.RadioEM.TabStop = true;
            this.RadioEM.Text = "Forced Mass Erase";
            this.RadioEM.UseVisualStyleBackColor = true;
            this.RadioEM.CheckedChanged += new System.EventHandler(this.RadioEM_CheckedChanged);
            // 
            // RadioEPV
            // 
            this.RadioEPV.AutoSize = true;
            this.RadioEPV.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.RadioEPV.Location = new System.Drawing.Point(16, 88);
            this.RadioEPV.Name = "RadioEPV";
            this.RadioEPV.Size = new System.Drawing.Size(174, 21);
            this.RadioEPV.TabIndex = 2;
            this.RadioEPV.TabStop = true;
            this.RadioEPV.Text = "Erase,program and verify";
            this.RadioEPV.UseVisualStyleBackColor = true;
            this.RadioEPV.CheckedChanged += new System.EventHandler(this.RadioEPV_CheckedChanged);
            // 
            // RadioEP
            // 
            this.RadioEP.AutoSize = true;
            this.RadioEP.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.RadioEP.Location = new System.Drawing.Point(16, 66);
            this.RadioEP.Name = "RadioEP";
            this.RadioEP.Size = new System.Drawing.Size(112, 21);
            this.RadioEP.TabIndex = 1;
            this.RadioEP.TabStop = true;
            this.RadioEP.Text = "Erase,Program";
            this.RadioEP.UseVisualStyleBackColor = true;
            this.RadioEP.CheckedChanged += new System.EventHandler(this.RadioEP_CheckedChanged);
            // 
            // RadioE
            // 
            this.RadioE.AutoSize = true;
            this.RadioE.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.RadioE.Location = new System.Drawing.Point(16, 44);
            this.RadioE.Name = "RadioE";
            this.RadioE.Size = new System.Drawing.Size(58, 21);
            this.RadioE.TabIndex = 0;
            this.RadioE.TabStop = true;
            this.RadioE.Text = "Erase";
            this.RadioE.UseVisualStyleBackColor = true;
            this.RadioE.CheckedChanged += new System.EventHandler(this.RadioE_CheckedChanged);
            // 
            // CheckCCFG
            // 
            this.CheckCCFG.AutoSize = true;
            this.CheckCCFG.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.CheckCCFG.Location = new System.Drawing.Point(496, 423);
            this.CheckCCFG.Name = "CheckCCFG";
            this.CheckCCFG.Size = new System.Drawing.Size(92, 21);
            this.CheckCCFG.TabIndex = 10;
            this.CheckCCFG.Text = "Keep CCFG";
            this.CheckCCFG.UseVisualStyleBackColor = true;
            this.CheckCCFG.CheckedChanged += new System.EventHandler(this.CheckCCFG_CheckedChanged);
            // 
            // CheckDisloader
            // 
            this.CheckDisloader.AutoSize = true;
            this.CheckDisloader.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.CheckDisloader.Location = new System.Drawing.Point(626, 423);
            this.CheckDisloader.Name = "CheckDisloader";
            this.CheckDisloader.Size = new System.Drawing.Size(136, 21);
            this.CheckDisloader.TabIndex = 10;
            this.CheckDisloader.Text = "Disable Booloader";
            this.CheckDisloader.UseVisualStyleBackColor = true;
            this.CheckDisloader.CheckedChanged += new System.EventHandler(this.CheckDisloader_CheckedChanged);
            // 
            // CheckWPP
            // 
            this.CheckWPP.AutoSize = true;
            this.CheckWPP.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.CheckWPP.Location = new System.Drawing.Point(496, 474);
            this.CheckWPP.Name = "CheckWPP";
            this.CheckWPP.Size = new System.Drawing.Size(152, 21);
            this.CheckWPP.TabIndex = 10;
            this.CheckWPP.Text = "Write-protect pages :";
            this.CheckWPP.UseVisualStyleBackColor = true;
            this.CheckWPP.CheckedChanged += new System.EventHandler(this.CheckWPP_CheckedChanged);
            // 
            // CheckLD
            // 
            this.CheckLD.AutoSize = true;
            this.CheckLD.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.CheckLD.Location = new System.Drawing.Point(496, 448);
            this.CheckLD.Name = "CheckLD";
            this.CheckLD.Size = new System.Drawing.Size(97, 21);
            this.CheckLD.TabIndex = 10;
            this.CheckLD.Text = "Lock Debug";
            this.CheckLD.UseVisualStyleBackColor = true;
            this.CheckLD.CheckedChanged += new System.EventHandler(this.CheckLD_CheckedChanged);
            // 
            // TxtPages
            // 
            this.TxtPages.Location = new System.Drawing.Point(496, 504);
            this.TxtPages.Name = "TxtPages";
            this.TxtPages.Size = new System.Drawing.Size(282, 21);
            this.TxtPages.TabIndex = 11;
            // 
            // ProgressBar
            // 
            this.ProgressBar.BackColor = System.Drawing.SystemColors.Control;
            this.ProgressBar.Location = new System.Drawing.Point(202, 281);
            this.ProgressBar.Name = "ProgressBar";
            this.ProgressBar.Size = new System.Drawing.Size(469, 20);
            this.ProgressBar.TabIndex = 12;
            // 
            // BtnPrompt
            // 
            this.BtnPrompt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnPrompt.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnPrompt.Location = new System.Drawing.Point(199, 575);
            this.BtnPrompt.Name = "BtnPrompt";
            this.BtnPrompt.Size = new System.Drawing.Size(597, 30);
            this.BtnPrompt.TabIndex = 13;
            this.BtnPrompt.Text = "Idle";
            this.BtnPrompt.UseVisualStyleBackColor = true;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::MassFlash.Properties.Resources.MassFlash;
            this.pictureBox1.Location = new System.Drawing.Point(6, 37);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(190, 570);
            this.pictureBox1.TabIndex = 9;
            this.pictureBox1.TabStop = false;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(805, 609);
            this.Controls.Add(this.BtnPrompt);
            this.Controls.Add(this.TxtPages);
            this.Controls.Add(this.CheckWPP);
            this.Controls.Add(this.CheckLD);
            this.Controls.Add(this.CheckDisloader);
            this.Controls.Add(this.CheckCCFG);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.BtnList);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.BtnProg);
            this.Controls.Add(this.LstDevice);
            this.Controls.Add(this.Menu_System);
            this.Controls.Add(this.ProgressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.Menu_System;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "MassFlash";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Menu_System.ResumeLayout(false);
            this.Menu_System.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }

}
