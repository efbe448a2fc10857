namespace UAReaderToBeaconAdapter
{
    partial class frmCredentialSettings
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
            this.groupBoxBeacon = new System.Windows.Forms.GroupBox();
            this.labelBeaconUsername = new System.Windows.Forms.Label();
            this.textBoxBeaconUsername = new System.Windows.Forms.TextBox();
            this.labelBeaconPassword = new System.Windows.Forms.Label();
            this.textBoxBeaconPassword = new System.Windows.Forms.TextBox();
            this.checkBoxBeaconUseStage = new System.Windows.Forms.CheckBox();
            this.groupBoxSQL = new System.Windows.Forms.GroupBox();
            this.labelSQLInstance = new System.Windows.Forms.Label();
            this.textBoxSQLInstance = new System.Windows.Forms.TextBox();
            this.labelSQLUsername = new System.Windows.Forms.Label();
            this.textBoxSQLUsername = new System.Windows.Forms.TextBox();
            this.labelSQLPassword = new System.Windows.Forms.Label();
            this.textBoxSQLPassword = new System.Windows.Forms.TextBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxBeacon.SuspendLayout();
            this.groupBoxSQL.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxBeacon
            // 
            this.groupBoxBeacon.Controls.Add(this.labelBeaconUsername);
            this.groupBoxBeacon.Controls.Add(this.textBoxBeaconUsername);
            this.groupBoxBeacon.Controls.Add(this.labelBeaconPassword);
            this.groupBoxBeacon.Controls.Add(this.textBoxBeaconPassword);
            this.groupBoxBeacon.Controls.Add(this.checkBoxBeaconUseStage);
            this.groupBoxBeacon.Location = new System.Drawing.Point(12, 12);
            this.groupBoxBeacon.Name = "groupBoxBeacon";
            this.groupBoxBeacon.Size = new System.Drawing.Size(300, 105);
            this.groupBoxBeacon.TabIndex = 0;
            this.groupBoxBeacon.TabStop = false;
            this.groupBoxBeacon.Text = "Beacon Login";
            // 
            // labelBeaconUsername
            // 
            this.labelBeaconUsername.AutoSize = true;
            this.labelBeaconUsername.Location = new System.Drawing.Point(15, 25);
            this.labelBeaconUsername.Name = "labelBeaconUsername";
            this.labelBeaconUsername.Size = new System.Drawing.Size(58, 13);
            this.labelBeaconUsername.TabIndex = 0;
            this.labelBeaconUsername.Text = "Username:";
            // 
            // textBoxBeaconUsername
            // 
            this.textBoxBeaconUsername.Location = new System.Drawing.Point(90, 22);
            this.textBoxBeaconUsername.Name = "textBoxBeaconUsername";
            this.textBoxBeaconUsername.Size = new System.Drawing.Size(195, 20);
            this.textBoxBeaconUsername.TabIndex = 1;
            // 
            // labelBeaconPassword
            // 
            this.labelBeaconPassword.AutoSize = true;
            this.labelBeaconPassword.Location = new System.Drawing.Point(15, 51);
            this.labelBeaconPassword.Name = "labelBeaconPassword";
            this.labelBeaconPassword.Size = new System.Drawing.Size(56, 13);
            this.labelBeaconPassword.TabIndex = 2;
            this.labelBeaconPassword.Text = "Password:";
            // 
            // textBoxBeaconPassword
            // 
            this.textBoxBeaconPassword.Location = new System.Drawing.Point(90, 48);
            this.textBoxBeaconPassword.Name = "textBoxBeaconPassword";
            this.textBoxBeaconPassword.PasswordChar = '*';
            this.textBoxBeaconPassword.Size = new System.Drawing.Size(195, 20);
            this.textBoxBeaconPassword.TabIndex = 3;
            // 
            // checkBoxBeaconUseStage
            // 
            this.checkBoxBeaconUseStage.AutoSize = true;
            this.checkBoxBeaconUseStage.Location = new System.Drawing.Point(90, 76);
            this.checkBoxBeaconUseStage.Name = "checkBoxBeaconUseStage";
            this.checkBoxBeaconUseStage.Size = new System.Drawing.Size(76, 17);
            this.checkBoxBeaconUseStage.TabIndex = 4;
            this.checkBoxBeaconUseStage.Text = "Use Stage";
            this.checkBoxBeaconUseStage.UseVisualStyleBackColor = true;
            // 
            // groupBoxSQL
            // 
            this.groupBoxSQL.Controls.Add(this.labelSQLInstance);
            this.groupBoxSQL.Controls.Add(this.textBoxSQLInstance);
            this.groupBoxSQL.Controls.Add(this.labelSQLUsername);
            this.groupBoxSQL.Controls.Add(this.textBoxSQLUsername);
            this.groupBoxSQL.Controls.Add(this.labelSQLPassword);
            this.groupBoxSQL.Controls.Add(this.textBoxSQLPassword);
            this.groupBoxSQL.Location = new System.Drawing.Point(12, 123);
            this.groupBoxSQL.Name = "groupBoxSQL";
            this.groupBoxSQL.Size = new System.Drawing.Size(300, 105);
            this.groupBoxSQL.TabIndex = 1;
            this.groupBoxSQL.TabStop = false;
            this.groupBoxSQL.Text = "FCS SQL Server Login";
            // 
            // labelSQLInstance
            // 
            this.labelSQLInstance.AutoSize = true;
            this.labelSQLInstance.Location = new System.Drawing.Point(15, 25);
            this.labelSQLInstance.Name = "labelSQLInstance";
            this.labelSQLInstance.Size = new System.Drawing.Size(51, 13);
            this.labelSQLInstance.TabIndex = 0;
            this.labelSQLInstance.Text = "Instance:";
            // 
            // textBoxSQLInstance
            // 
            this.textBoxSQLInstance.Location = new System.Drawing.Point(90, 22);
            this.textBoxSQLInstance.Name = "textBoxSQLInstance";
            this.textBoxSQLInstance.Size = new System.Drawing.Size(195, 20);
            this.textBoxSQLInstance.TabIndex = 1;
            // 
            // labelSQLUsername
            // 
            this.labelSQLUsername.AutoSize = true;
            this.labelSQLUsername.Location = new System.Drawing.Point(15, 51);
            this.labelSQLUsername.Name = "labelSQLUsername";
            this.labelSQLUsername.Size = new System.Drawing.Size(58, 13);
            this.labelSQLUsername.TabIndex = 2;
            this.labelSQLUsername.Text = "Username:";
            // 
            // textBoxSQLUsername
            // 
            this.textBoxSQLUsername.Location = new System.Drawing.Point(90, 48);
            this.textBoxSQLUsername.Name = "textBoxSQLUsername";
            this.textBoxSQLUsername.Size = new System.Drawing.Size(195, 20);
            this.textBoxSQLUsername.TabIndex = 3;
            // 
            // labelSQLPassword
            // 
            this.labelSQLPassword.AutoSize = true;
            this.labelSQLPassword.Location = new System.Drawing.Point(15, 77);
            this.labelSQLPassword.Name = "labelSQLPassword";
            this.labelSQLPassword.Size = new System.Drawing.Size(56, 13);
            this.labelSQLPassword.TabIndex = 4;
            this.labelSQLPassword.Text = "Password:";
            // 
            // textBoxSQLPassword
            // 
            this.textBoxSQLPassword.Location = new System.Drawing.Point(90, 74);
            this.textBoxSQLPassword.Name = "textBoxSQLPassword";
            this.textBoxSQLPassword.PasswordChar = '*';
            this.textBoxSQLPassword.Size = new System.Drawing.Size(195, 20);
            this.textBoxSQLPassword.TabIndex = 5;
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(156, 240);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 2;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(237, 240);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // frmCredentialSettings
            // 
            this.AcceptButton = this.buttonSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(324, 275);
            this.Controls.Add(this.groupBoxBeacon);
            this.Controls.Add(this.groupBoxSQL);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCredentialSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Credentials";
            this.groupBoxBeacon.ResumeLayout(false);
            this.groupBoxBeacon.PerformLayout();
            this.groupBoxSQL.ResumeLayout(false);
            this.groupBoxSQL.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxBeacon;
        private System.Windows.Forms.Label labelBeaconUsername;
        private System.Windows.Forms.TextBox textBoxBeaconUsername;
        private System.Windows.Forms.Label labelBeaconPassword;
        private System.Windows.Forms.TextBox textBoxBeaconPassword;
        private System.Windows.Forms.CheckBox checkBoxBeaconUseStage;
        private System.Windows.Forms.GroupBox groupBoxSQL;
        private System.Windows.Forms.Label labelSQLInstance;
        private System.Windows.Forms.TextBox textBoxSQLInstance;
        private System.Windows.Forms.Label labelSQLUsername;
        private System.Windows.Forms.TextBox textBoxSQLUsername;
        private System.Windows.Forms.Label labelSQLPassword;
        private System.Windows.Forms.TextBox textBoxSQLPassword;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonCancel;
    }
}
