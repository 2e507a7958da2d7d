namespace SCardTK
{
    partial class DiscoForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.choiceRESET = new System.Windows.Forms.RadioButton();
            this.choiceUNPOWER = new System.Windows.Forms.RadioButton();
            this.choiceEJECT = new System.Windows.Forms.RadioButton();
            this.choiceLEAVE = new System.Windows.Forms.RadioButton();
            this.butOK = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // choiceRESET
            // 
            this.choiceRESET.AutoSize = true;
            this.choiceRESET.Checked = true;
            this.choiceRESET.Location = new System.Drawing.Point(37, 21);
            this.choiceRESET.Name = "choiceRESET";
            this.choiceRESET.Size = new System.Drawing.Size(61, 17);
            this.choiceRESET.TabIndex = 0;
            this.choiceRESET.TabStop = true;
            this.choiceRESET.Text = "RESET";
            this.choiceRESET.UseVisualStyleBackColor = true;
            // 
            // choiceUNPOWER
            // 
            this.choiceUNPOWER.AutoSize = true;
            this.choiceUNPOWER.Location = new System.Drawing.Point(37, 44);
            this.choiceUNPOWER.Name = "choiceUNPOWER";
            this.choiceUNPOWER.Size = new System.Drawing.Size(82, 17);
            this.choiceUNPOWER.TabIndex = 1;
            this.choiceUNPOWER.Text = "UNPOWER";
            this.choiceUNPOWER.UseVisualStyleBackColor = true;
            // 
            // choiceEJECT
            // 
            this.choiceEJECT.AutoSize = true;
            this.choiceEJECT.Location = new System.Drawing.Point(37, 67);
            this.choiceEJECT.Name = "choiceEJECT";
            this.choiceEJECT.Size = new System.Drawing.Size(58, 17);
            this.choiceEJECT.TabIndex = 2;
            this.choiceEJECT.Text = "EJECT";
            this.choiceEJECT.UseVisualStyleBackColor = true;
            // 
            // choiceLEAVE
            // 
            this.choiceLEAVE.AutoSize = true;
            this.choiceLEAVE.Location = new System.Drawing.Point(37, 90);
            this.choiceLEAVE.Name = "choiceLEAVE";
            this.choiceLEAVE.Size = new System.Drawing.Size(59, 17);
            this.choiceLEAVE.TabIndex = 3;
            this.choiceLEAVE.Text = "LEAVE";
            this.choiceLEAVE.UseVisualStyleBackColor = true;
            // 
            // butOK
            // 
            this.butOK.Location = new System.Drawing.Point(12, 122);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(75, 23);
            this.butOK.TabIndex = 4;
            this.butOK.Text = "OK";
            this.butOK.UseVisualStyleBackColor = true;
            this.butOK.Click += new System.EventHandler(this.butOK_Click);
            // 
            // butCancel
            // 
            this.butCancel.Location = new System.Drawing.Point(109, 122);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 23);
            this.butCancel.TabIndex = 5;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // DiscoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(196, 160);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.choiceLEAVE);
            this.Controls.Add(this.choiceEJECT);
            this.Controls.Add(this.choiceUNPOWER);
            this.Controls.Add(this.choiceRESET);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DiscoForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Disconnect";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.RadioButton choiceRESET;
        private System.Windows.Forms.RadioButton choiceUNPOWER;
        private System.Windows.Forms.RadioButton choiceEJECT;
        private System.Windows.Forms.RadioButton choiceLEAVE;
        private System.Windows.Forms.Button butOK;
        private System.Windows.Forms.Button butCancel;
    }
}
