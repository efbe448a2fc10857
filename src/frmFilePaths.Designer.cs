namespace UAReaderToBeaconAdapter
{
    partial class frmFilePaths
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelBeaconReadingsFN = new System.Windows.Forms.Label();
            this.textBoxBeaconReadingsFN = new System.Windows.Forms.TextBox();
            this.labelFCSOutOfRouteFN = new System.Windows.Forms.Label();
            this.textBoxFCSOutOfRouteFN = new System.Windows.Forms.TextBox();
            this.labelReadingsToImportIntoBeaconFN = new System.Windows.Forms.Label();
            this.textBoxReadingsToImportIntoBeaconFN = new System.Windows.Forms.TextBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelBeaconReadingsFN
            // 
            this.labelBeaconReadingsFN.AutoSize = true;
            this.labelBeaconReadingsFN.Location = new System.Drawing.Point(12, 18);
            this.labelBeaconReadingsFN.Name = "labelBeaconReadingsFN";
            this.labelBeaconReadingsFN.Size = new System.Drawing.Size(115, 13);
            this.labelBeaconReadingsFN.TabIndex = 0;
            this.labelBeaconReadingsFN.Text = "Beacon Readings File:";
            // 
            // textBoxBeaconReadingsFN
            // 
            this.textBoxBeaconReadingsFN.Location = new System.Drawing.Point(190, 15);
            this.textBoxBeaconReadingsFN.Name = "textBoxBeaconReadingsFN";
            this.textBoxBeaconReadingsFN.Size = new System.Drawing.Size(300, 20);
            this.textBoxBeaconReadingsFN.TabIndex = 1;
            // 
            // labelFCSOutOfRouteFN
            // 
            this.labelFCSOutOfRouteFN.AutoSize = true;
            this.labelFCSOutOfRouteFN.Location = new System.Drawing.Point(12, 44);
            this.labelFCSOutOfRouteFN.Name = "labelFCSOutOfRouteFN";
            this.labelFCSOutOfRouteFN.Size = new System.Drawing.Size(150, 13);
            this.labelFCSOutOfRouteFN.TabIndex = 2;
            this.labelFCSOutOfRouteFN.Text = "FCS Out of Route Reads File:";
            // 
            // textBoxFCSOutOfRouteFN
            // 
            this.textBoxFCSOutOfRouteFN.Location = new System.Drawing.Point(190, 41);
            this.textBoxFCSOutOfRouteFN.Name = "textBoxFCSOutOfRouteFN";
            this.textBoxFCSOutOfRouteFN.Size = new System.Drawing.Size(300, 20);
            this.textBoxFCSOutOfRouteFN.TabIndex = 3;
            // 
            // labelReadingsToImportIntoBeaconFN
            // 
            this.labelReadingsToImportIntoBeaconFN.AutoSize = true;
            this.labelReadingsToImportIntoBeaconFN.Location = new System.Drawing.Point(12, 70);
            this.labelReadingsToImportIntoBeaconFN.Name = "labelReadingsToImportIntoBeaconFN";
            this.labelReadingsToImportIntoBeaconFN.Size = new System.Drawing.Size(172, 13);
            this.labelReadingsToImportIntoBeaconFN.TabIndex = 4;
            this.labelReadingsToImportIntoBeaconFN.Text = "Readings to Import into Beacon File:";
            // 
            // textBoxReadingsToImportIntoBeaconFN
            // 
            this.textBoxReadingsToImportIntoBeaconFN.Location = new System.Drawing.Point(190, 67);
            this.textBoxReadingsToImportIntoBeaconFN.Name = "textBoxReadingsToImportIntoBeaconFN";
            this.textBoxReadingsToImportIntoBeaconFN.Size = new System.Drawing.Size(300, 20);
            this.textBoxReadingsToImportIntoBeaconFN.TabIndex = 5;
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(334, 100);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 6;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(415, 100);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // frmFilePaths
            // 
            this.AcceptButton = this.buttonSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(504, 135);
            this.Controls.Add(this.labelBeaconReadingsFN);
            this.Controls.Add(this.textBoxBeaconReadingsFN);
            this.Controls.Add(this.labelFCSOutOfRouteFN);
            this.Controls.Add(this.textBoxFCSOutOfRouteFN);
            this.Controls.Add(this.labelReadingsToImportIntoBeaconFN);
            this.Controls.Add(this.textBoxReadingsToImportIntoBeaconFN);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFilePaths";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "File Paths";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelBeaconReadingsFN;
        private System.Windows.Forms.TextBox textBoxBeaconReadingsFN;
        private System.Windows.Forms.Label labelFCSOutOfRouteFN;
        private System.Windows.Forms.TextBox textBoxFCSOutOfRouteFN;
        private System.Windows.Forms.Label labelReadingsToImportIntoBeaconFN;
        private System.Windows.Forms.TextBox textBoxReadingsToImportIntoBeaconFN;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonCancel;
    }
}
