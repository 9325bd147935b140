namespace TanksDesk {
    partial class Form1 {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.im = new System.Windows.Forms.PictureBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tBtnBrick = new System.Windows.Forms.ToolStripButton();
            this.tBtnWall = new System.Windows.Forms.ToolStripButton();
            this.tBtnTank = new System.Windows.Forms.ToolStripButton();
            this.tBtnClear = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tBtnEdit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tmrMain = new System.Windows.Forms.Timer(this.components);
            this.tBtnNew = new System.Windows.Forms.ToolStripButton();
            this.tBtnHelp = new System.Windows.Forms.ToolStripButton();
            this.imInfo = new System.Windows.Forms.PictureBox();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.im)).BeginInit();
            this.SuspendLayout();
            // 
            // im
            // 
            this.im.Location = new System.Drawing.Point(12, 28);
            this.im.Name = "im";
            this.im.Size = new System.Drawing.Size(480, 480);
            this.im.TabIndex = 0;
            this.im.TabStop = false;
            this.im.Click += new System.EventHandler(this.im_Click);
            this.im.MouseDown += new System.Windows.Forms.MouseEventHandler(this.im_MouseDown);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tBtnBrick,
            this.tBtnWall,
            this.tBtnTank,
            this.tBtnClear,
            this.toolStripSeparator1,
            this.tBtnEdit,
            this.toolStripSeparator2,
            this.tBtnNew,
            this.tBtnHelp});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(707, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tBtnBrick
            // 
            this.tBtnBrick.Checked = true;
            this.tBtnBrick.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tBtnBrick.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tBtnBrick.Enabled = false;
            this.tBtnBrick.Image = ((System.Drawing.Image)(resources.GetObject("tBtnBrick.Image")));
            this.tBtnBrick.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnBrick.Name = "tBtnBrick";
            this.tBtnBrick.Size = new System.Drawing.Size(23, 22);
            this.tBtnBrick.Text = "Кирпич";
            this.tBtnBrick.Visible = false;
            this.tBtnBrick.Click += new System.EventHandler(this.tBtnFigure_Click);
            // 
            // tBtnWall
            // 
            this.tBtnWall.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tBtnWall.Enabled = false;
            this.tBtnWall.Image = ((System.Drawing.Image)(resources.GetObject("tBtnWall.Image")));
            this.tBtnWall.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnWall.Name = "tBtnWall";
            this.tBtnWall.Size = new System.Drawing.Size(23, 22);
            this.tBtnWall.Text = "Стена";
            this.tBtnWall.Visible = false;
            this.tBtnWall.Click += new System.EventHandler(this.tBtnFigure_Click);
            // 
            // tBtnTank
            // 
            this.tBtnTank.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tBtnTank.Enabled = false;
            this.tBtnTank.Image = ((System.Drawing.Image)(resources.GetObject("tBtnTank.Image")));
            this.tBtnTank.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnTank.Name = "tBtnTank";
            this.tBtnTank.Size = new System.Drawing.Size(23, 22);
            this.tBtnTank.Text = "Танк";
            this.tBtnTank.Visible = false;
            this.tBtnTank.Click += new System.EventHandler(this.tBtnFigure_Click);
            // 
            // tBtnClear
            // 
            this.tBtnClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tBtnClear.Enabled = false;
            this.tBtnClear.Image = ((System.Drawing.Image)(resources.GetObject("tBtnClear.Image")));
            this.tBtnClear.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnClear.Name = "tBtnClear";
            this.tBtnClear.Size = new System.Drawing.Size(23, 22);
            this.tBtnClear.Text = "Стирашка";
            this.tBtnClear.Visible = false;
            this.tBtnClear.Click += new System.EventHandler(this.tBtnFigure_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator1.Visible = false;
            // 
            // tBtnEdit
            // 
            this.tBtnEdit.CheckOnClick = true;
            this.tBtnEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tBtnEdit.Image = ((System.Drawing.Image)(resources.GetObject("tBtnEdit.Image")));
            this.tBtnEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnEdit.Name = "tBtnEdit";
            this.tBtnEdit.Size = new System.Drawing.Size(23, 22);
            this.tBtnEdit.Text = "Редактировать карту";
            this.tBtnEdit.Visible = false;
            this.tBtnEdit.Click += new System.EventHandler(this.tBtnEdit_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator2.Visible = false;
            // 
            // tmrMain
            // 
            this.tmrMain.Enabled = true;
            this.tmrMain.Interval = 10;
            this.tmrMain.Tick += new System.EventHandler(this.tmrMain_Tick);
            // 
            // tBtnNew
            // 
            this.tBtnNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tBtnNew.Image = ((System.Drawing.Image)(resources.GetObject("tBtnNew.Image")));
            this.tBtnNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnNew.Name = "tBtnNew";
            this.tBtnNew.Size = new System.Drawing.Size(23, 22);
            this.tBtnNew.Text = "Новая игра";
            this.tBtnNew.Click += new System.EventHandler(this.tBtnNew_Click);
            // 
            // tBtnHelp
            // 
            this.tBtnHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tBtnHelp.Image = ((System.Drawing.Image)(resources.GetObject("tBtnHelp.Image")));
            this.tBtnHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnHelp.Name = "tBtnHelp";
            this.tBtnHelp.Size = new System.Drawing.Size(23, 22);
            this.tBtnHelp.Text = "Краткий Хелп";
            this.tBtnHelp.Visible = false;
            this.tBtnHelp.Click += new System.EventHandler(this.tBtnHelp_Click);
            // 
            // imInfo
            // 
            this.imInfo.Image = ((System.Drawing.Image)(resources.GetObject("imInfo.Image")));
            this.imInfo.Location = new System.Drawing.Point(498, 28);
            this.imInfo.Name = "imInfo";
            this.imInfo.Size = new System.Drawing.Size(200, 480);
            this.imInfo.TabIndex = 2;
            this.imInfo.TabStop = false;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(707, 520);
            this.Controls.Add(this.imInfo);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.im);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Text = "Настольная Battle City (тестилка)";
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.im)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox im;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tBtnBrick;
        private System.Windows.Forms.ToolStripButton tBtnWall;
        private System.Windows.Forms.ToolStripButton tBtnTank;
        private System.Windows.Forms.ToolStripButton tBtnClear;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tBtnEdit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.Timer tmrMain;
        private System.Windows.Forms.ToolStripButton tBtnNew;
        private System.Windows.Forms.ToolStripButton tBtnHelp;
        private System.Windows.Forms.PictureBox imInfo;
    }
}
