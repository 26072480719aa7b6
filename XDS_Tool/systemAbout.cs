/*
 * An About dialog whose version label is filled at construction from the assembly version; OK, or
 * Enter through AcceptButton, closes it.
 */
using System;
using System.Windows.Forms;

namespace XDS_Tool
{
    /// <summary>
    /// Help > About: the program's name and version, and the company.
    /// </summary>
    public class systemAbout : Form
    {
        Label LblVersion;
        Label LblCompany;
        Button BtnOK;

        public systemAbout()
        {
            InitializeComponent();
            LblVersion.Text = "MassFlash V" + GetType().Assembly.GetName().Version.ToString(3);
        }

        void BtnOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.LblVersion = new System.Windows.Forms.Label();
            this.LblCompany = new System.Windows.Forms.Label();
            this.BtnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LblVersion
            // 
            this.LblVersion.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LblVersion.Location = new System.Drawing.Point(12, 15);
            this.LblVersion.Name = "LblVersion";
            this.LblVersion.Size = new System.Drawing.Size(236, 22);
            this.LblVersion.TabIndex = 0;
            // 
            // LblCompany
            // 
            this.LblCompany.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LblCompany.Location = new System.Drawing.Point(12, 42);
            this.LblCompany.Name = "LblCompany";
            this.LblCompany.Size = new System.Drawing.Size(236, 20);
            this.LblCompany.TabIndex = 1;
            this.LblCompany.Text = "Cytevel.com";
            // 
            // BtnOK
            // 
            this.BtnOK.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnOK.Location = new System.Drawing.Point(171, 70);
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.Size = new System.Drawing.Size(77, 26);
            this.BtnOK.TabIndex = 2;
            this.BtnOK.Text = "OK";
            this.BtnOK.UseVisualStyleBackColor = true;
            this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // systemAbout
            // 
            this.AcceptButton = this.BtnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(260, 108);
            this.Controls.Add(this.LblVersion);
            this.Controls.Add(this.LblCompany);
            this.Controls.Add(this.BtnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "systemAbout";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
