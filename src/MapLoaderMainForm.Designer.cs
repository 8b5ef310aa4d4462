using System;
using System.Windows.Forms;

namespace JA2MapViewer
{
    partial class MapLoaderMainForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MapLoaderMainForm));
            this.panel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.pImage = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.файлToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.открытьToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.coToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.jPEGToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bMPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.сохранитьВсёВToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.jPEGToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.случайнаяToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.настройкиToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.тайлсетыToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ofd1 = new System.Windows.Forms.OpenFileDialog();
            this.pStructure = new System.Windows.Forms.Panel();
            this.dgvTileSets = new System.Windows.Forms.DataGridView();
            this.colNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colZName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTileSets)).BeginInit();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.ActiveAutoHideContent = null;
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(423, 353);
            this.panel.TabIndex = 3;
            // 
            // pImage
            // 
            this.pImage.AutoScroll = true;
            this.pImage.AutoScrollMargin = new System.Drawing.Size(10, 10);
            this.pImage.AutoSize = true;
            this.pImage.Controls.Add(this.pictureBox1);
            this.pImage.Location = new System.Drawing.Point(0, 24);
            this.pImage.Name = "pImage";
            this.pImage.Size = new System.Drawing.Size(161, 126);
            this.pImage.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.InitialImage")));
            this.pictureBox1.Location = new System.Drawing.Point(3, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(120, 78);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.файлToolStripMenuItem,
            this.случайнаяToolStripMenuItem,
            this.настройкиToolStripMenuItem,
            this.тайлсетыToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(423, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // файлToolStripMenuItem
            // 
            this.файлToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.открытьToolStripMenuItem,
            this.coToolStripMenuItem,
            this.сохранитьВсёВToolStripMenuItem});
            this.файлToolStripMenuItem.Name = "файлToolStripMenuItem";
            this.файлToolStripMenuItem.Size = new System.Drawing.Size(45, 20);
            this.файлToolStripMenuItem.Text = "Файл";
            // 
            // открытьToolStripMenuItem
            // 
            this.открытьToolStripMenuItem.Name = "открытьToolStripMenuItem";
            this.открытьToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.открытьToolStripMenuItem.Text = "Открыть...";
            this.открытьToolStripMenuItem.Click += new System.EventHandler(this.открытьToolStripMenuItem_Click);
            // 
            // coToolStripMenuItem
            // 
            this.coToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.jPEGToolStripMenuItem,
            this.bMPToolStripMenuItem});
            this.coToolStripMenuItem.Name = "coToolStripMenuItem";
            this.coToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.coToolStripMenuItem.Text = "Coхранить в";
            // 
            // jPEGToolStripMenuItem
            // 
            this.jPEGToolStripMenuItem.Name = "jPEGToolStripMenuItem";
            this.jPEGToolStripMenuItem.Size = new System.Drawing.Size(109, 22);
            this.jPEGToolStripMenuItem.Text = "JPEG";
            this.jPEGToolStripMenuItem.Click += new System.EventHandler(this.jPEGToolStripMenuItem_Click);
            // 
            // bMPToolStripMenuItem
            // 
            this.bMPToolStripMenuItem.Name = "bMPToolStripMenuItem";
            this.bMPToolStripMenuItem.Size = new System.Drawing.Size(109, 22);
            this.bMPToolStripMenuItem.Text = "BMP";
            this.bMPToolStripMenuItem.Click += new System.EventHandler(this.bMPToolStripMenuItem_Click);
            // 
            // сохранитьВсёВToolStripMenuItem
            // 
            this.сохранитьВсёВToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.jPEGToolStripMenuItem1});
            this.сохранитьВсёВToolStripMenuItem.Name = "сохранитьВсёВToolStripMenuItem";
            this.сохранитьВсёВToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.сохранитьВсёВToolStripMenuItem.Text = "Сохранить всё в...";
            // 
            // jPEGToolStripMenuItem1
            // 
            this.jPEGToolStripMenuItem1.Name = "jPEGToolStripMenuItem1";
            this.jPEGToolStripMenuItem1.Size = new System.Drawing.Size(109, 22);
            this.jPEGToolStripMenuItem1.Text = "JPEG";
            this.jPEGToolStripMenuItem1.Click += new System.EventHandler(this.jPEGToolStripMenuItem1_Click);
            // 
            // случайнаяToolStripMenuItem
            // 
            this.случайнаяToolStripMenuItem.Name = "случайнаяToolStripMenuItem";
            this.случайнаяToolStripMenuItem.Size = new System.Drawing.Size(74, 20);
            this.случайнаяToolStripMenuItem.Text = "Случайная";
            this.случайнаяToolStripMenuItem.Click += new System.EventHandler(this.случайнаяToolStripMenuItem_Click);
            // 
            // настройкиToolStripMenuItem
            // 
            this.настройкиToolStripMenuItem.Name = "настройкиToolStripMenuItem";
            this.настройкиToolStripMenuItem.Size = new System.Drawing.Size(73, 20);
            this.настройкиToolStripMenuItem.Text = "Настройки";
            this.настройкиToolStripMenuItem.Click += new System.EventHandler(this.настройкиToolStripMenuItem_Click);
            // 
            // тайлсетыToolStripMenuItem
            // 
            this.тайлсетыToolStripMenuItem.Name = "тайлсетыToolStripMenuItem";
            this.тайлсетыToolStripMenuItem.Size = new System.Drawing.Size(71, 20);
            this.тайлсетыToolStripMenuItem.Text = "Тайлсеты";
            this.тайлсетыToolStripMenuItem.Click += new System.EventHandler(this.тайлсетыToolStripMenuItem_Click);
            // 
            // pStructure
            // 
            this.pStructure.Location = new System.Drawing.Point(255, 24);
            this.pStructure.Name = "pStructure";
            this.pStructure.Size = new System.Drawing.Size(148, 126);
            this.pStructure.TabIndex = 2;
            // 
            // dgvTileSets
            // 
            // Shown only: editing the new-row slot, which shows the last tileset, would add a row
            // past the tilesets.
            this.dgvTileSets.ReadOnly = true;
            this.dgvTileSets.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTileSets.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colNumber,
            this.colZName});
            this.dgvTileSets.Location = new System.Drawing.Point(117, 207);
            this.dgvTileSets.Name = "dgvTileSets";
            this.dgvTileSets.Size = new System.Drawing.Size(188, 97);
            this.dgvTileSets.TabIndex = 5;
            this.dgvTileSets.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTileSets_CellDoubleClick);
            this.dgvTileSets.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvTileSets_CellFormatting);
            // 
            // colNumber
            // 
            this.colNumber.Frozen = true;
            this.colNumber.HeaderText = "#";
            this.colNumber.Name = "colNumber";
            this.colNumber.Width = 30;
            // 
            // colZName
            // 
            this.colZName.DataPropertyName = "ZName";
            this.colZName.Frozen = true;
            this.colZName.HeaderText = "Tileset Name";
            this.colZName.Name = "colZName";
            this.colZName.Width = 150;
            // 
            // MapLoaderMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMargin = new System.Drawing.Size(20, 20);
            this.ClientSize = new System.Drawing.Size(421, 370);
            this.Controls.Add(this.dgvTileSets);
            this.Controls.Add(this.pStructure);
            this.Controls.Add(this.pImage);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.panel);
            this.Name = "MapLoaderMainForm";
            this.Text = "Загрузчик карт";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.SizeChanged += new System.EventHandler(this.Form_SizeChanged);
            this.Activated += new System.EventHandler(this.Form_Activated);
            this.pImage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTileSets)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private WeifenLuo.WinFormsUI.Docking.DockPanel panel;

        private System.Windows.Forms.Panel pImage;

        private System.Windows.Forms.PictureBox pictureBox1;

        private System.Windows.Forms.MenuStrip menuStrip1;

        private System.Windows.Forms.ToolStripMenuItem файлToolStripMenuItem;

        private System.Windows.Forms.ToolStripMenuItem открытьToolStripMenuItem;

        private System.Windows.Forms.ToolStripMenuItem coToolStripMenuItem;

        private System.Windows.Forms.ToolStripMenuItem jPEGToolStripMenuItem;

        private System.Windows.Forms.ToolStripMenuItem сохранитьВсёВToolStripMenuItem;

        private System.Windows.Forms.ToolStripMenuItem jPEGToolStripMenuItem1;

        private System.Windows.Forms.ToolStripMenuItem настройкиToolStripMenuItem;

        private System.Windows.Forms.OpenFileDialog ofd1;

        private System.Windows.Forms.ToolStripMenuItem bMPToolStripMenuItem;
        private System.Windows.Forms.Panel pStructure;
        private System.Windows.Forms.DataGridView dgvTileSets;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn colZName;
        private System.Windows.Forms.ToolStripMenuItem случайнаяToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem тайлсетыToolStripMenuItem;
        private DockManager.DockContentManager dockManager = null;
    }
}
