namespace CalcCalorie
{
    partial class FormAddDish
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblCc;
        private System.Windows.Forms.ContextMenuStrip menuDish;
        private System.Windows.Forms.ToolStripMenuItem mBtnEditDish;
        private System.Windows.Forms.ToolStripMenuItem mBtnDelDish;
        private System.Windows.Forms.ContextMenuStrip menuDishType;
        private System.Windows.Forms.ToolStripMenuItem mBtnEditType;
        private System.Windows.Forms.ToolStripMenuItem mBtnDelType;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mBtnImport;
        private System.Windows.Forms.OpenFileDialog opn;
        private System.Windows.Forms.ToolStripMenuItem mBtnAddDish;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tBtnFindDish;
        private System.Windows.Forms.ToolStripMenuItem mBtnAddType;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnAddType;
        private System.Windows.Forms.Button btnAddDish;
        private System.Windows.Forms.ListView lv1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ListView lv2;
        private System.Windows.Forms.ImageList imList;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAddDish));
            this.lblCc = new System.Windows.Forms.Label();
            this.menuDish = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mBtnAddDish = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mBtnEditDish = new System.Windows.Forms.ToolStripMenuItem();
            this.mBtnDelDish = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDishType = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mBtnAddType = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mBtnEditType = new System.Windows.Forms.ToolStripMenuItem();
            this.mBtnDelType = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mBtnImport = new System.Windows.Forms.ToolStripMenuItem();
            this.opn = new System.Windows.Forms.OpenFileDialog();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tBtnFindDish = new System.Windows.Forms.ToolStripButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnAddType = new System.Windows.Forms.Button();
            this.btnAddDish = new System.Windows.Forms.Button();
            this.lv1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.imList = new System.Windows.Forms.ImageList(this.components);
            this.lv2 = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.menuDish.SuspendLayout();
            this.menuDishType.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCc
            // 
            this.lblCc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCc.Location = new System.Drawing.Point(351, 360);
            this.lblCc.Name = "lblCc";
            this.lblCc.Size = new System.Drawing.Size(447, 15);
            this.lblCc.TabIndex = 27;
            // 
            // menuDish
            // 
            this.menuDish.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mBtnAddDish,
            this.toolStripSeparator3,
            this.mBtnEditDish,
            this.mBtnDelDish});
            this.menuDish.Name = "menuDish";
            this.menuDish.Size = new System.Drawing.Size(155, 98);
            this.menuDish.Opening += new System.ComponentModel.CancelEventHandler(this.menuDish_Opening);
            // 
            // mBtnAddDish
            // 
            this.mBtnAddDish.Name = "mBtnAddDish";
            this.mBtnAddDish.Size = new System.Drawing.Size(154, 22);
            this.mBtnAddDish.Text = "Добавить";
            this.mBtnAddDish.Click += new System.EventHandler(this.mBtnAddDish_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(151, 6);
            // 
            // mBtnEditDish
            // 
            this.mBtnEditDish.Name = "mBtnEditDish";
            this.mBtnEditDish.Size = new System.Drawing.Size(154, 22);
            this.mBtnEditDish.Text = "Редактировать";
            this.mBtnEditDish.Click += new System.EventHandler(this.mBtnEditDish_Click);
            // 
            // mBtnDelDish
            // 
            this.mBtnDelDish.Name = "mBtnDelDish";
            this.mBtnDelDish.Size = new System.Drawing.Size(154, 22);
            this.mBtnDelDish.Text = "Удалить";
            this.mBtnDelDish.Click += new System.EventHandler(this.mBtnDelDish_Click);
            // 
            // menuDishType
            // 
            this.menuDishType.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mBtnAddType,
            this.toolStripSeparator4,
            this.mBtnEditType,
            this.mBtnDelType,
            this.toolStripSeparator2,
            this.mBtnImport});
            this.menuDishType.Name = "menuDish";
            this.menuDishType.Size = new System.Drawing.Size(205, 104);
            this.menuDishType.Opening += new System.ComponentModel.CancelEventHandler(this.menuDishType_Opening);
            // 
            // mBtnAddType
            // 
            this.mBtnAddType.Name = "mBtnAddType";
            this.mBtnAddType.Size = new System.Drawing.Size(204, 22);
            this.mBtnAddType.Text = "Добавить";
            this.mBtnAddType.Click += new System.EventHandler(this.mBtnAddType_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(201, 6);
            // 
            // mBtnEditType
            // 
            this.mBtnEditType.Name = "mBtnEditType";
            this.mBtnEditType.Size = new System.Drawing.Size(204, 22);
            this.mBtnEditType.Text = "Редактировать";
            this.mBtnEditType.Click += new System.EventHandler(this.mBtnEditType_Click);
            // 
            // mBtnDelType
            // 
            this.mBtnDelType.Name = "mBtnDelType";
            this.mBtnDelType.Size = new System.Drawing.Size(204, 22);
            this.mBtnDelType.Text = "Удалить";
            this.mBtnDelType.Click += new System.EventHandler(this.mBtnDelType_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(201, 6);
            this.toolStripSeparator2.Visible = false;
            // 
            // mBtnImport
            // 
            this.mBtnImport.Name = "mBtnImport";
            this.mBtnImport.Size = new System.Drawing.Size(204, 22);
            this.mBtnImport.Text = "Импортировать список";
            this.mBtnImport.Visible = false;
            this.mBtnImport.Click += new System.EventHandler(this.mBtnImport_Click);
            // 
            // opn
            // 
            this.opn.FileName = "openFileDialog1";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tBtnFindDish});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(810, 25);
            this.toolStrip1.TabIndex = 42;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tBtnFindDish
            // 
            this.tBtnFindDish.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tBtnFindDish.Image = ((System.Drawing.Image)(resources.GetObject("tBtnFindDish.Image")));
            this.tBtnFindDish.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnFindDish.Name = "tBtnFindDish";
            this.tBtnFindDish.Size = new System.Drawing.Size(23, 22);
            this.tBtnFindDish.Text = "Поиск блюда";
            this.tBtnFindDish.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(38, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 13);
            this.label1.TabIndex = 45;
            this.label1.Text = "Каталоги";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(377, 31);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 13);
            this.label2.TabIndex = 46;
            this.label2.Text = "Блюда";
            // 
            // btnAddType
            // 
            this.btnAddType.Image = ((System.Drawing.Image)(resources.GetObject("btnAddType.Image")));
            this.btnAddType.Location = new System.Drawing.Point(12, 27);
            this.btnAddType.Name = "btnAddType";
            this.btnAddType.Size = new System.Drawing.Size(20, 20);
            this.btnAddType.TabIndex = 48;
            this.btnAddType.UseVisualStyleBackColor = true;
            this.btnAddType.Click += new System.EventHandler(this.btnAddType_Click);
            // 
            // btnAddDish
            // 
            this.btnAddDish.Enabled = false;
            this.btnAddDish.Image = ((System.Drawing.Image)(resources.GetObject("btnAddDish.Image")));
            this.btnAddDish.Location = new System.Drawing.Point(351, 27);
            this.btnAddDish.Name = "btnAddDish";
            this.btnAddDish.Size = new System.Drawing.Size(20, 20);
            this.btnAddDish.TabIndex = 49;
            this.btnAddDish.UseVisualStyleBackColor = true;
            this.btnAddDish.Click += new System.EventHandler(this.btnAddDish_Click);
            // 
            // lv1
            // 
            this.lv1.AllowDrop = true;
            this.lv1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.lv1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lv1.ContextMenuStrip = this.menuDishType;
            this.lv1.FullRowSelect = true;
            this.lv1.GridLines = true;
            this.lv1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lv1.HideSelection = false;
            this.lv1.Location = new System.Drawing.Point(12, 47);
            this.lv1.MultiSelect = false;
            this.lv1.Name = "lv1";
            this.lv1.Size = new System.Drawing.Size(333, 328);
            this.lv1.SmallImageList = this.imList;
            this.lv1.TabIndex = 50;
            this.lv1.UseCompatibleStateImageBehavior = false;
            this.lv1.View = System.Windows.Forms.View.Details;
            this.lv1.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lv1_ItemDrag);
            this.lv1.SelectedIndexChanged += new System.EventHandler(this.lv1_SelectedItemChanged);
            this.lv1.DragDrop += new System.Windows.Forms.DragEventHandler(this.lv1_DragDrop);
            this.lv1.DragEnter += new System.Windows.Forms.DragEventHandler(this.lv1_DragEnter);
            this.lv1.DragOver += new System.Windows.Forms.DragEventHandler(this.lv1_DragOver);
            this.lv1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lv_KeyDown);
            this.lv1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lv1_MouseDoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 300;
            // 
            // imList
            // 
            this.imList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imList.ImageStream")));
            this.imList.TransparentColor = System.Drawing.Color.Transparent;
            this.imList.Images.SetKeyName(0, "folder_green_6877.png");
            this.imList.Images.SetKeyName(1, "folder_green_open_6344.png");
            this.imList.Images.SetKeyName(2, "1231.png");
            // 
            // lv2
            // 
            this.lv2.AllowDrop = true;
            this.lv2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lv2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4});
            this.lv2.ContextMenuStrip = this.menuDish;
            this.lv2.FullRowSelect = true;
            this.lv2.GridLines = true;
            this.lv2.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lv2.HideSelection = false;
            this.lv2.LargeImageList = this.imList;
            this.lv2.Location = new System.Drawing.Point(351, 47);
            this.lv2.MultiSelect = false;
            this.lv2.Name = "lv2";
            this.lv2.ShowItemToolTips = true;
            this.lv2.Size = new System.Drawing.Size(447, 312);
            this.lv2.SmallImageList = this.imList;
            this.lv2.TabIndex = 51;
            this.lv2.TileSize = new System.Drawing.Size(168, 30);
            this.lv2.UseCompatibleStateImageBehavior = false;
            this.lv2.View = System.Windows.Forms.View.List;
            this.lv2.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lv2_ItemDrag);
            this.lv2.SelectedIndexChanged += new System.EventHandler(this.lv2_SelectedIndexChanged);
            this.lv2.DragDrop += new System.Windows.Forms.DragEventHandler(this.lv2_DragDrop);
            this.lv2.DragEnter += new System.Windows.Forms.DragEventHandler(this.lv2_DragEnter);
            this.lv2.DragOver += new System.Windows.Forms.DragEventHandler(this.lv2_DragOver);
            this.lv2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lv_KeyDown);
            this.lv2.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lv2_MouseDoubleClick);
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Имя";
            this.columnHeader3.Width = 250;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Ккал";
            // 
            // FormAddDish
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(810, 387);
            this.Controls.Add(this.lv2);
            this.Controls.Add(this.lv1);
            this.Controls.Add(this.btnAddDish);
            this.Controls.Add(this.btnAddType);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.lblCc);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(700, 200);
            this.Name = "FormAddDish";
            this.Text = "Список блюд";
            this.Shown += new System.EventHandler(this.FormAddDish_Shown);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.FormAddDish_PreviewKeyDown);
            this.menuDish.ResumeLayout(false);
            this.menuDishType.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
