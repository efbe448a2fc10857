namespace UAReaderToBeaconAdapter
{
    partial class frmMain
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
            this.groupGetBeaconReadings = new System.Windows.Forms.GroupBox();
            this.comboBoxToleranceDays = new System.Windows.Forms.ComboBox();
            this.labelToleranceDays = new System.Windows.Forms.Label();
            this.labelReadingDate = new System.Windows.Forms.Label();
            this.dateTimePickerReadDate = new System.Windows.Forms.DateTimePicker();
            this.btnGetBeaconReads = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboBoxToleranceDaysFCS = new System.Windows.Forms.ComboBox();
            this.labelToleranceDaysFCS = new System.Windows.Forms.Label();
            this.labelReadingDateFCS = new System.Windows.Forms.Label();
            this.dateTimePickerReadDateFCS = new System.Windows.Forms.DateTimePicker();
            this.buttonGetFCSOORReadings = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.buttonCreateFile = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filePathsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.credentialsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripStatusVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.groupGetBeaconReadings.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupGetBeaconReadings
            // 
            this.groupGetBeaconReadings.Controls.Add(this.comboBoxToleranceDays);
            this.groupGetBeaconReadings.Controls.Add(this.labelToleranceDays);
            this.groupGetBeaconReadings.Controls.Add(this.labelReadingDate);
            this.groupGetBeaconReadings.Controls.Add(this.dateTimePickerReadDate);
            this.groupGetBeaconReadings.Controls.Add(this.btnGetBeaconReads);
            this.groupGetBeaconReadings.Location = new System.Drawing.Point(12, 12);
            this.groupGetBeaconReadings.Name = "groupGetBeaconReadings";
            this.groupGetBeaconReadings.Size = new System.Drawing.Size(396, 149);
            this.groupGetBeaconReadings.TabIndex = 0;
            this.groupGetBeaconReadings.TabStop = false;
            this.groupGetBeaconReadings.Text = "1. Get Beacon Readings";
            // 
            // comboBoxToleranceDays
            // 
            this.comboBoxToleranceDays.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxToleranceDays.FormattingEnabled = true;
            this.comboBoxToleranceDays.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "7",
            "15",
            "21",
            "30",
            "60"});
            this.comboBoxToleranceDays.Location = new System.Drawing.Point(112, 60);
            this.comboBoxToleranceDays.Name = "comboBoxToleranceDays";
            this.comboBoxToleranceDays.Size = new System.Drawing.Size(67, 21);
            this.comboBoxToleranceDays.TabIndex = 10;
            // 
            // labelToleranceDays
            // 
            this.labelToleranceDays.AutoSize = true;
            this.labelToleranceDays.Location = new System.Drawing.Point(20, 69);
            this.labelToleranceDays.Name = "labelToleranceDays";
            this.labelToleranceDays.Size = new System.Drawing.Size(85, 13);
            this.labelToleranceDays.TabIndex = 9;
            this.labelToleranceDays.Text = "Tolerance Days:";
            // 
            // labelReadingDate
            // 
            this.labelReadingDate.AutoSize = true;
            this.labelReadingDate.Location = new System.Drawing.Point(20, 40);
            this.labelReadingDate.Name = "labelReadingDate";
            this.labelReadingDate.Size = new System.Drawing.Size(76, 13);
            this.labelReadingDate.TabIndex = 8;
            this.labelReadingDate.Text = "Reading Date:";
            // 
            // dateTimePickerReadDate
            // 
            this.dateTimePickerReadDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerReadDate.Location = new System.Drawing.Point(112, 33);
            this.dateTimePickerReadDate.Name = "dateTimePickerReadDate";
            this.dateTimePickerReadDate.Size = new System.Drawing.Size(97, 20);
            this.dateTimePickerReadDate.TabIndex = 7;
            // 
            // btnGetBeaconReads
            // 
            this.btnGetBeaconReads.Location = new System.Drawing.Point(21, 85);
            this.btnGetBeaconReads.Name = "btnGetBeaconReads";
            this.btnGetBeaconReads.Size = new System.Drawing.Size(148, 34);
            this.btnGetBeaconReads.TabIndex = 6;
            this.btnGetBeaconReads.Text = "Get Beacon Readings";
            this.btnGetBeaconReads.UseVisualStyleBackColor = true;
            this.btnGetBeaconReads.Click += new System.EventHandler(this.btnGetBeaconReads_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboBoxToleranceDaysFCS);
            this.groupBox1.Controls.Add(this.labelToleranceDaysFCS);
            this.groupBox1.Controls.Add(this.labelReadingDateFCS);
            this.groupBox1.Controls.Add(this.dateTimePickerReadDateFCS);
            this.groupBox1.Controls.Add(this.buttonGetFCSOORReadings);
            this.groupBox1.Location = new System.Drawing.Point(12, 167);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(396, 134);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "2. Get Itron FCS Out of Route Readings";
            // 
            // comboBoxToleranceDaysFCS
            // 
            this.comboBoxToleranceDaysFCS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxToleranceDaysFCS.FormattingEnabled = true;
            this.comboBoxToleranceDaysFCS.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "7",
            "15",
            "21",
            "30",
            "60"});
            this.comboBoxToleranceDaysFCS.Location = new System.Drawing.Point(123, 46);
            this.comboBoxToleranceDaysFCS.Name = "comboBoxToleranceDaysFCS";
            this.comboBoxToleranceDaysFCS.Size = new System.Drawing.Size(67, 21);
            this.comboBoxToleranceDaysFCS.TabIndex = 14;
            // 
            // labelToleranceDaysFCS
            // 
            this.labelToleranceDaysFCS.AutoSize = true;
            this.labelToleranceDaysFCS.Location = new System.Drawing.Point(31, 55);
            this.labelToleranceDaysFCS.Name = "labelToleranceDaysFCS";
            this.labelToleranceDaysFCS.Size = new System.Drawing.Size(85, 13);
            this.labelToleranceDaysFCS.TabIndex = 13;
            this.labelToleranceDaysFCS.Text = "Tolerance Days:";
            // 
            // labelReadingDateFCS
            // 
            this.labelReadingDateFCS.AutoSize = true;
            this.labelReadingDateFCS.Location = new System.Drawing.Point(31, 26);
            this.labelReadingDateFCS.Name = "labelReadingDateFCS";
            this.labelReadingDateFCS.Size = new System.Drawing.Size(76, 13);
            this.labelReadingDateFCS.TabIndex = 12;
            this.labelReadingDateFCS.Text = "Reading Date:";
            // 
            // dateTimePickerReadDateFCS
            // 
            this.dateTimePickerReadDateFCS.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerReadDateFCS.Location = new System.Drawing.Point(123, 19);
            this.dateTimePickerReadDateFCS.Name = "dateTimePickerReadDateFCS";
            this.dateTimePickerReadDateFCS.Size = new System.Drawing.Size(97, 20);
            this.dateTimePickerReadDateFCS.TabIndex = 11;
            // 
            // buttonGetFCSOORReadings
            // 
            this.buttonGetFCSOORReadings.Location = new System.Drawing.Point(51, 82);
            this.buttonGetFCSOORReadings.Name = "buttonGetFCSOORReadings";
            this.buttonGetFCSOORReadings.Size = new System.Drawing.Size(158, 35);
            this.buttonGetFCSOORReadings.TabIndex = 0;
            this.buttonGetFCSOORReadings.Text = "Get FCS Out of Route Readings";
            this.buttonGetFCSOORReadings.UseVisualStyleBackColor = true;
            this.buttonGetFCSOORReadings.Click += new System.EventHandler(this.buttonGetFCSOORReadings_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.buttonCreateFile);
            this.groupBox2.Location = new System.Drawing.Point(12, 319);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(396, 95);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "3. Create Beacon Readings File";
            // 
            // buttonCreateFile
            // 
            this.buttonCreateFile.Location = new System.Drawing.Point(60, 38);
            this.buttonCreateFile.Name = "buttonCreateFile";
            this.buttonCreateFile.Size = new System.Drawing.Size(130, 35);
            this.buttonCreateFile.TabIndex = 1;
            this.buttonCreateFile.Text = "Create File";
            this.buttonCreateFile.UseVisualStyleBackColor = true;
            this.buttonCreateFile.Click += new System.EventHandler(this.buttonCreateFile_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusVersion,
            this.toolStripStatusMessage});
            this.statusStrip1.Location = new System.Drawing.Point(0, 428);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(420, 22);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusMessage
            // 
            this.toolStripStatusMessage.Name = "toolStripStatusMessage";
            this.toolStripStatusMessage.Size = new System.Drawing.Size(0, 17);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem,
            this.filePathsToolStripMenuItem,
            this.credentialsToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(420, 24);
            this.menuStrip1.TabIndex = 4;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(38, 20);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // filePathsToolStripMenuItem
            // 
            this.filePathsToolStripMenuItem.Name = "filePathsToolStripMenuItem";
            this.filePathsToolStripMenuItem.Size = new System.Drawing.Size(69, 20);
            this.filePathsToolStripMenuItem.Text = "File Paths";
            this.filePathsToolStripMenuItem.Click += new System.EventHandler(this.filePathsToolStripMenuItem_Click);
            // 
            // credentialsToolStripMenuItem
            // 
            this.credentialsToolStripMenuItem.Name = "credentialsToolStripMenuItem";
            this.credentialsToolStripMenuItem.Size = new System.Drawing.Size(78, 20);
            this.credentialsToolStripMenuItem.Text = "Credentials";
            this.credentialsToolStripMenuItem.Click += new System.EventHandler(this.credentialsToolStripMenuItem_Click);
            // 
            // toolStripStatusVersion
            // 
            this.toolStripStatusVersion.AutoSize = false;
            this.toolStripStatusVersion.Name = "toolStripStatusVersion";
            this.toolStripStatusVersion.Size = new System.Drawing.Size(72, 17);
            this.toolStripStatusVersion.Text = "Version 1.0.2";
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 450);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupGetBeaconReadings);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmMain";
            this.Text = "UAReader to Beacon Adapter";
            this.groupGetBeaconReadings.ResumeLayout(false);
            this.groupGetBeaconReadings.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupGetBeaconReadings;
        private System.Windows.Forms.ComboBox comboBoxToleranceDays;
        private System.Windows.Forms.Label labelToleranceDays;
        private System.Windows.Forms.Label labelReadingDate;
        private System.Windows.Forms.DateTimePicker dateTimePickerReadDate;
        private System.Windows.Forms.Button btnGetBeaconReads;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button buttonGetFCSOORReadings;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button buttonCreateFile;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusMessage;
        private System.Windows.Forms.ComboBox comboBoxToleranceDaysFCS;
        private System.Windows.Forms.Label labelToleranceDaysFCS;
        private System.Windows.Forms.Label labelReadingDateFCS;
        private System.Windows.Forms.DateTimePicker dateTimePickerReadDateFCS;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem filePathsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem credentialsToolStripMenuItem;
         private System.Windows.Forms.ToolStripStatusLabel toolStripStatusVersion;
    }
}
