/*
 * A yes/no dialog about updating a probe's firmware; Enter picks Yes, Escape picks No, and the
 * caller reads the answer from the form's DialogResult.
 */
using System.Windows.Forms;

namespace XDS_Tool
{
    /// <summary>
    /// Asks whether to update a probe's firmware: Yes closes it with DialogResult.Yes, No with
    /// DialogResult.No.
    /// </summary>
    public class EBUpdate : Form
    {
        Label LblMessage;
        Button BtnYes;
        Button BtnNo;

        public EBUpdate()
        {
            InitializeComponent();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.LblMessage = new System.Windows.Forms.Label();
            this.BtnYes = new System.Windows.Forms.Button();
            this.BtnNo = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LblMessage
            // 
            this.LblMessage.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LblMessage.Location = new System.Drawing.Point(12, 15);
            this.LblMessage.Name = "LblMessage";
            this.LblMessage.Size = new System.Drawing.Size(296, 40);
            this.LblMessage.TabIndex = 0;
            this.LblMessage.Text = "The firmware of this XDS110 needs an update.\r\nUpdate it now?";
            // 
            // BtnYes
            // 
            this.BtnYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.BtnYes.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnYes.Location = new System.Drawing.Point(144, 66);
            this.BtnYes.Name = "BtnYes";
            this.BtnYes.Size = new System.Drawing.Size(77, 26);
            this.BtnYes.TabIndex = 1;
            this.BtnYes.Text = "Yes";
            this.BtnYes.UseVisualStyleBackColor = true;
            // 
            // BtnNo
            // 
            this.BtnNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.BtnNo.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnNo.Location = new System.Drawing.Point(231, 66);
            this.BtnNo.Name = "BtnNo";
            this.BtnNo.Size = new System.Drawing.Size(77, 26);
            this.BtnNo.TabIndex = 2;
            this.BtnNo.Text = "No";
            this.BtnNo.UseVisualStyleBackColor = true;
            // 
            // EBUpdate
            // 
            this.AcceptButton = this.BtnYes;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BtnNo;
            this.ClientSize = new System.Drawing.Size(320, 104);
            this.Controls.Add(this.LblMessage);
            this.Controls.Add(this.BtnYes);
            this.Controls.Add(this.BtnNo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EBUpdate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Firmware update";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
