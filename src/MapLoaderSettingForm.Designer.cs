namespace JA2MapViewer
{
    partial class MapLoaderSettingForm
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
            this.tbxSti = new System.Windows.Forms.TextBox();
            this.tbxMaps = new System.Windows.Forms.TextBox();
            this.btnSti = new System.Windows.Forms.Button();
            this.btnMaps = new System.Windows.Forms.Button();
            this.lblStiFolder = new System.Windows.Forms.Label();
            this.lblMapsFolder = new System.Windows.Forms.Label();
            this.fbdSti = new System.Windows.Forms.FolderBrowserDialog();
            this.fbdMaps = new System.Windows.Forms.FolderBrowserDialog();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnJa2Set = new System.Windows.Forms.Button();
            this.tbxJa2Set = new System.Windows.Forms.TextBox();
            this.lblJa2Set = new System.Windows.Forms.Label();
            this.ofd1 = new System.Windows.Forms.OpenFileDialog();
            this.lblStiFile = new System.Windows.Forms.Label();
            this.btnStiFile = new System.Windows.Forms.Button();
            this.tbxStiFile = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // tbxSti
            // 
            this.tbxSti.Location = new System.Drawing.Point(12, 24);
            this.tbxSti.Name = "tbxSti";
            this.tbxSti.Size = new System.Drawing.Size(503, 20);
            this.tbxSti.TabIndex = 0;
            // 
            // tbxMaps
            // 
            this.tbxMaps.Location = new System.Drawing.Point(12, 101);
            this.tbxMaps.Name = "tbxMaps";
            this.tbxMaps.Size = new System.Drawing.Size(503, 20);
            this.tbxMaps.TabIndex = 1;
            // 
            // btnSti
            // 
            this.btnSti.Location = new System.Drawing.Point(521, 24);
            this.btnSti.Name = "btnSti";
            this.btnSti.Size = new System.Drawing.Size(33, 23);
            this.btnSti.TabIndex = 2;
            this.btnSti.Text = "...";
            this.btnSti.UseVisualStyleBackColor = true;
            this.btnSti.Click += new System.EventHandler(this.btnSti_Click);
            // 
            // btnMaps
            // 
            this.btnMaps.Location = new System.Drawing.Point(520, 101);
            this.btnMaps.Name = "btnMaps";
            this.btnMaps.Size = new System.Drawing.Size(33, 23);
            this.btnMaps.TabIndex = 3;
            this.btnMaps.Text = "...";
            this.btnMaps.UseVisualStyleBackColor = true;
            this.btnMaps.Click += new System.EventHandler(this.btnMaps_Click);
            // 
            // lblStiFolder
            // 
            this.lblStiFolder.AutoSize = true;
            this.lblStiFolder.Location = new System.Drawing.Point(12, 8);
            this.lblStiFolder.Name = "lblStiFolder";
            this.lblStiFolder.Size = new System.Drawing.Size(234, 13);
            this.lblStiFolder.TabIndex = 4;
            this.lblStiFolder.Text = "Папка с графическими файлами (TILESETS)";
            // 
            // lblMapsFolder
            // 
            this.lblMapsFolder.AutoSize = true;
            this.lblMapsFolder.Location = new System.Drawing.Point(12, 85);
            this.lblMapsFolder.Name = "lblMapsFolder";
            this.lblMapsFolder.Size = new System.Drawing.Size(128, 13);
            this.lblMapsFolder.TabIndex = 5;
            this.lblMapsFolder.Text = "Папка с картами (maps)";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(192, 173);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(273, 173);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnJa2Set
            // 
            this.btnJa2Set.Location = new System.Drawing.Point(520, 142);
            this.btnJa2Set.Name = "btnJa2Set";
            this.btnJa2Set.Size = new System.Drawing.Size(33, 23);
            this.btnJa2Set.TabIndex = 9;
            this.btnJa2Set.Text = "...";
            this.btnJa2Set.UseVisualStyleBackColor = true;
            this.btnJa2Set.Click += new System.EventHandler(this.btnJa2Set_Click);
            // 
            // tbxJa2Set
            // 
            this.tbxJa2Set.Location = new System.Drawing.Point(12, 142);
            this.tbxJa2Set.Name = "tbxJa2Set";
            this.tbxJa2Set.Size = new System.Drawing.Size(503, 20);
            this.tbxJa2Set.TabIndex = 8;
            // 
            // lblJa2Set
            // 
            this.lblJa2Set.AutoSize = true;
            this.lblJa2Set.Location = new System.Drawing.Point(12, 126);
            this.lblJa2Set.Name = "lblJa2Set";
            this.lblJa2Set.Size = new System.Drawing.Size(85, 13);
            this.lblJa2Set.TabIndex = 10;
            this.lblJa2Set.Text = "Файл ja2set.dat";
            // 
            // lblStiFile
            // 
            this.lblStiFile.AutoSize = true;
            this.lblStiFile.Location = new System.Drawing.Point(12, 46);
            this.lblStiFile.Name = "lblStiFile";
            this.lblStiFile.Size = new System.Drawing.Size(112, 13);
            this.lblStiFile.TabIndex = 13;
            this.lblStiFile.Text = "Файл TILESETS.SLF";
            // 
            // btnStiFile
            // 
            this.btnStiFile.Location = new System.Drawing.Point(521, 62);
            this.btnStiFile.Name = "btnStiFile";
            this.btnStiFile.Size = new System.Drawing.Size(33, 23);
            this.btnStiFile.TabIndex = 12;
            this.btnStiFile.Text = "...";
            this.btnStiFile.UseVisualStyleBackColor = true;
            this.btnStiFile.Click += new System.EventHandler(this.btnStiFile_Click);
            // 
            // tbxStiFile
            // 
            this.tbxStiFile.Location = new System.Drawing.Point(12, 62);
            this.tbxStiFile.Name = "tbxStiFile";
            this.tbxStiFile.Size = new System.Drawing.Size(503, 20);
            this.tbxStiFile.TabIndex = 11;
            // 
            // MapLoaderSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(565, 210);
            this.Controls.Add(this.lblStiFile);
            this.Controls.Add(this.btnStiFile);
            this.Controls.Add(this.tbxStiFile);
            this.Controls.Add(this.lblJa2Set);
            this.Controls.Add(this.btnJa2Set);
            this.Controls.Add(this.tbxJa2Set);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblMapsFolder);
            this.Controls.Add(this.lblStiFolder);
            this.Controls.Add(this.btnMaps);
            this.Controls.Add(this.btnSti);
            this.Controls.Add(this.tbxMaps);
            this.Controls.Add(this.tbxSti);
            this.Name = "MapLoaderSettingForm";
            this.Text = "Настройки загрузчика карт";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox tbxSti;
        private System.Windows.Forms.TextBox tbxMaps;
        private System.Windows.Forms.Button btnSti;
        private System.Windows.Forms.Button btnMaps;
        private System.Windows.Forms.Label lblStiFolder;
        private System.Windows.Forms.Label lblMapsFolder;
        private System.Windows.Forms.FolderBrowserDialog fbdSti;
        private System.Windows.Forms.FolderBrowserDialog fbdMaps;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnJa2Set;
        private System.Windows.Forms.TextBox tbxJa2Set;
        private System.Windows.Forms.Label lblJa2Set;
        private System.Windows.Forms.OpenFileDialog ofd1;
        private System.Windows.Forms.Label lblStiFile;
        private System.Windows.Forms.Button btnStiFile;
        private System.Windows.Forms.TextBox tbxStiFile;
    }
}
