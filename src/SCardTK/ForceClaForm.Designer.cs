namespace SCardTK
{
    partial class ForceClaForm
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
            this.butSetCla = new System.Windows.Forms.Button();
            this.labelDescr = new System.Windows.Forms.Label();
            this.comboBoxCla = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // butSetCla
            // 
            this.butSetCla.Location = new System.Drawing.Point(53, 78);
            this.butSetCla.Name = "butSetCla";
            this.butSetCla.Size = new System.Drawing.Size(75, 23);
            this.butSetCla.TabIndex = 0;
            this.butSetCla.Text = "OK";
            this.butSetCla.UseVisualStyleBackColor = true;
            this.butSetCla.Click += new System.EventHandler(this.butSetCla_Click);
            // 
            // labelDescr
            // 
            this.labelDescr.AutoSize = true;
            this.labelDescr.Location = new System.Drawing.Point(12, 32);
            this.labelDescr.Name = "labelDescr";
            this.labelDescr.Size = new System.Drawing.Size(78, 13);
            this.labelDescr.TabIndex = 1;
            this.labelDescr.Text = "Force CLA to  :";
            // 
            // comboBoxCla
            // 
            this.comboBoxCla.FormattingEnabled = true;
            this.comboBoxCla.Location = new System.Drawing.Point(96, 29);
            this.comboBoxCla.Name = "comboBoxCla";
            this.comboBoxCla.Size = new System.Drawing.Size(53, 21);
            this.comboBoxCla.TabIndex = 2;
            this.comboBoxCla.SelectedIndexChanged += new System.EventHandler(this.comboBoxCla_SelectedIndexChanged);
            // 
            // ForceClaForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(185, 119);
            this.Controls.Add(this.comboBoxCla);
            this.Controls.Add(this.labelDescr);
            this.Controls.Add(this.butSetCla);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ForceClaForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Force CLA value";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button butSetCla;
        private System.Windows.Forms.Label labelDescr;
        private System.Windows.Forms.ComboBox comboBoxCla;
    }
}
