/*
 * Declares and lays out the main window. It has two EListBox lists side by side: meals on the left
 * and the selected meal's dishes on the right. Below them are three group boxes with mass and
 * total labels for the dish, the meal and the day. A tool strip holds the date, dish base and tree
 * buttons, and two small add buttons sit above the lists. Each control's events are wired to
 * handlers in Form1.cs, and each list gets its own context menu. btnAddDish starts disabled until
 * a meal is selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using SelsaLin;
using System.Drawing;

namespace CalcCalorie
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only components created in the components container are disposed here. The base
            // class disposes the child controls.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.menuRecDish = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mBtnAddRecDish = new System.Windows.Forms.ToolStripMenuItem();
            this.mBtnEditRecDish = new System.Windows.Forms.ToolStripMenuItem();
            this.mBtnDelRecDish = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuRec = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mBtnAddRec = new System.Windows.Forms.ToolStripMenuItem();
            this.mBtnEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mBtnDel = new System.Windows.Forms.ToolStripMenuItem();
            this.grClr = new System.Windows.Forms.GroupBox();
            this.lblDish = new System.Windows.Forms.Label();
            this.lblMassDish = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tBtnData = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tBrnShowDishList = new System.Windows.Forms.ToolStripButton();
            this.tBtnShowTree = new System.Windows.Forms.ToolStripButton();
            this.lbRec = new SelsaLin.EListBox();
            this.lbList = new SelsaLin.EListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblRec = new System.Windows.Forms.Label();
            this.lblMassRec = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblDay = new System.Windows.Forms.Label();
            this.lblMassDay = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.btnAddDish = new System.Windows.Forms.Button();
            this.btnAddRec = new System.Windows.Forms.Button();
            this.menuRecDish.SuspendLayout();
            this.MenuRec.SuspendLayout();
            this.grClr.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuRecDish
            // 
            this.menuRecDish.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mBtnAddRecDish,
            this.mBtnEditRecDish,
            this.mBtnDelRecDish});
            this.menuRecDish.Name = "menuDish";
            this.menuRecDish.Size = new System.Drawing.Size(155, 70);
            this.menuRecDish.Opening += new System.ComponentModel.CancelEventHandler(this.menuRecDish_Opening);
            // 
            // mBtnAddRecDish
            // 
            this.mBtnAddRecDish.Name = "mBtnAddRecDish";
            this.mBtnAddRecDish.Size = new System.Drawing.Size(154, 22);
            this.mBtnAddRecDish.Text = "Добавить";
            this.mBtnAddRecDish.Click += new System.EventHandler(this.mBtnAddRecDish_Click);
            // 
            // mBtnEditRecDish
            // 
            this.mBtnEditRecDish.Name = "mBtnEditRecDish";
            this.mBtnEditRecDish.Size = new System.Drawing.Size(154, 22);
            this.mBtnEditRecDish.Text = "Редактировать";
            this.mBtnEditRecDish.Click += new System.EventHandler(this.mBtnEditRecDish_Click);
            // 
            // mBtnDelRecDish
            // 
            this.mBtnDelRecDish.Name = "mBtnDelRecDish";
            this.mBtnDelRecDish.Size = new System.Drawing.Size(154, 22);
            this.mBtnDelRecDish.Text = "Удалить";
            this.mBtnDelRecDish.Click += new System.EventHandler(this.mBtnDelRecDish_Click);
            // 
            // MenuRec
            // 
            this.MenuRec.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mBtnAddRec,
            this.mBtnEdit,
            this.mBtnDel});
            this.MenuRec.Name = "menuDish";
            this.MenuRec.Size = new System.Drawing.Size(155, 70);
            this.MenuRec.Opening += new System.ComponentModel.CancelEventHandler(this.MenuRec_Opening);
            // 
            // mBtnAddRec
            // 
            this.mBtnAddRec.Name = "mBtnAddRec";
            this.mBtnAddRec.Size = new System.Drawing.Size(154, 22);
            this.mBtnAddRec.Text = "Добавить";
            this.mBtnAddRec.Click += new System.EventHandler(this.mBtnAddRec_Click);
            // 
            // mBtnEdit
            // 
            this.mBtnEdit.Name = "mBtnEdit";
            this.mBtnEdit.Size = new System.Drawing.Size(154, 22);
            this.mBtnEdit.Text = "Редактировать";
            this.mBtnEdit.Click += new System.EventHandler(this.mBtnEdit_Click);
            // 
            // mBtnDel
            // 
            this.mBtnDel.Name = "mBtnDel";
            this.mBtnDel.Size = new System.Drawing.Size(154, 22);
            this.mBtnDel.Text = "Удалить";
            this.mBtnDel.Click += new System.EventHandler(this.mBtnDel_Click);
            // 
            // grClr
            // 
            this.grClr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.grClr.Controls.Add(this.lblDish);
            this.grClr.Controls.Add(this.lblMassDish);
            this.grClr.Controls.Add(this.label6);
            this.grClr.Controls.Add(this.label7);
            this.grClr.Location = new System.Drawing.Point(12, 159);
            this.grClr.Name = "grClr";
            this.grClr.Size = new System.Drawing.Size(496, 37);
            this.grClr.TabIndex = 34;
            this.grClr.TabStop = false;
            this.grClr.Text = "1-го блюда";
            // 
            // lblDish
            // 
            this.lblDish.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDish.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDish.Location = new System.Drawing.Point(151, 14);
            this.lblDish.Name = "lblDish";
            this.lblDish.Size = new System.Drawing.Size(339, 16);
            this.lblDish.TabIndex = 34;
            // 
            // lblMassDish
            // 
            this.lblMassDish.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblMassDish.Location = new System.Drawing.Point(48, 14);
            this.lblMassDish.Name = "lblMassDish";
            this.lblMassDish.Size = new System.Drawing.Size(50, 16);
            this.lblMassDish.TabIndex = 33;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label6.Location = new System.Drawing.Point(4, 14);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(45, 13);
            this.label6.TabIndex = 13;
            this.label6.Text = "Масса";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label7.Location = new System.Drawing.Point(119, 14);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(33, 13);
            this.label7.TabIndex = 31;
            this.label7.Text = "Общ";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tBtnData,
            this.toolStripSeparator1,
            this.tBrnShowDishList,
            this.tBtnShowTree});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(520, 25);
            this.toolStrip1.TabIndex = 38;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tBtnData
            // 
            this.tBtnData.AutoSize = false;
            this.tBtnData.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tBtnData.Image = ((System.Drawing.Image)(resources.GetObject("tBtnData.Image")));
            this.tBtnData.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnData.Name = "tBtnData";
            this.tBtnData.Size = new System.Drawing.Size(70, 22);
            this.tBtnData.Text = "00:00:0000";
            this.tBtnData.ToolTipText = "Дата";
            this.tBtnData.Click += new System.EventHandler(this.tBtnData_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tBrnShowDishList
            // 
            this.tBrnShowDishList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tBrnShowDishList.Image = ((System.Drawing.Image)(resources.GetObject("tBrnShowDishList.Image")));
            this.tBrnShowDishList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBrnShowDishList.Name = "tBrnShowDishList";
            this.tBrnShowDishList.Size = new System.Drawing.Size(23, 22);
            this.tBrnShowDishList.Text = "Редактировать базу блюд";
            this.tBrnShowDishList.Click += new System.EventHandler(this.tBrnShowDishList_Click);
            // 
            // tBtnShowTree
            // 
            this.tBtnShowTree.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tBtnShowTree.Image = ((System.Drawing.Image)(resources.GetObject("tBtnShowTree.Image")));
            this.tBtnShowTree.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnShowTree.Name = "tBtnShowTree";
            this.tBtnShowTree.Size = new System.Drawing.Size(23, 22);
            this.tBtnShowTree.Text = "Показать дерево приемов пищи";
            this.tBtnShowTree.Click += new System.EventHandler(this.tBtnShowTree_Click);
            // 
            // lbRec
            // 
            this.lbRec.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.lbRec.AutoScroll = true;
            this.lbRec.BackColor = System.Drawing.SystemColors.Window;
            this.lbRec.BkColor = System.Drawing.Color.White;
            this.lbRec.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbRec.ContextMenuStrip = this.MenuRec;
            this.lbRec.Location = new System.Drawing.Point(12, 47);
            this.lbRec.MinimumSize = new System.Drawing.Size(20, 25);
            this.lbRec.Name = "lbRec";
            this.lbRec.Size = new System.Drawing.Size(116, 106);
            this.lbRec.TabIndex = 39;
            this.lbRec.SelectedItemChanged += new SelsaLin.EListBox.SelectedItemChangedDelegate(this.lbRec_SelectedItemChanged);
            this.lbRec.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbRec_MouseDoubleClick);
            this.lbRec.MoveItem += new SelsaLin.EListBox.MoveItemDelegate(this.lbRec_MoveItem);
            // 
            // lbList
            // 
            this.lbList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbList.AutoScroll = true;
            this.lbList.BackColor = System.Drawing.SystemColors.Window;
            this.lbList.BkColor = System.Drawing.Color.White;
            this.lbList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbList.ContextMenuStrip = this.menuRecDish;
            this.lbList.Location = new System.Drawing.Point(134, 47);
            this.lbList.MinimumSize = new System.Drawing.Size(20, 25);
            this.lbList.Name = "lbList";
            this.lbList.Size = new System.Drawing.Size(374, 106);
            this.lbList.TabIndex = 40;
            this.lbList.SelectedItemChanged += new SelsaLin.EListBox.SelectedItemChangedDelegate(this.lbList_SelectedItemChanged);
            this.lbList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbList_MouseDoubleClick);
            this.lbList.MoveItem += new SelsaLin.EListBox.MoveItemDelegate(this.lbList_MoveItem);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(38, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 13);
            this.label1.TabIndex = 41;
            this.label1.Text = "Приемы пищи";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(160, 31);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 13);
            this.label3.TabIndex = 42;
            this.label3.Text = "Блюда за прием пищи";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.lblRec);
            this.groupBox1.Controls.Add(this.lblMassRec);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Location = new System.Drawing.Point(12, 202);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(496, 37);
            this.groupBox1.TabIndex = 43;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "За прием пищи";
            // 
            // lblRec
            // 
            this.lblRec.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRec.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblRec.Location = new System.Drawing.Point(151, 14);
            this.lblRec.Name = "lblRec";
            this.lblRec.Size = new System.Drawing.Size(339, 16);
            this.lblRec.TabIndex = 34;
            // 
            // lblMassRec
            // 
            this.lblMassRec.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblMassRec.Location = new System.Drawing.Point(48, 14);
            this.lblMassRec.Name = "lblMassRec";
            this.lblMassRec.Size = new System.Drawing.Size(50, 16);
            this.lblMassRec.TabIndex = 33;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label8.Location = new System.Drawing.Point(4, 14);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(45, 13);
            this.label8.TabIndex = 13;
            this.label8.Text = "Масса";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label9.Location = new System.Drawing.Point(119, 14);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(33, 13);
            this.label9.TabIndex = 31;
            this.label9.Text = "Общ";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.lblDay);
            this.groupBox2.Controls.Add(this.lblMassDay);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Location = new System.Drawing.Point(12, 245);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(496, 37);
            this.groupBox2.TabIndex = 35;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "За сутки";
            // 
            // lblDay
            // 
            this.lblDay.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDay.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDay.Location = new System.Drawing.Point(151, 14);
            this.lblDay.Name = "lblDay";
            this.lblDay.Size = new System.Drawing.Size(339, 16);
            this.lblDay.TabIndex = 34;
            // 
            // lblMassDay
            // 
            this.lblMassDay.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblMassDay.Location = new System.Drawing.Point(48, 14);
            this.lblMassDay.Name = "lblMassDay";
            this.lblMassDay.Size = new System.Drawing.Size(50, 16);
            this.lblMassDay.TabIndex = 33;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label12.Location = new System.Drawing.Point(4, 14);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(45, 13);
            this.label12.TabIndex = 13;
            this.label12.Text = "Масса";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label13.Location = new System.Drawing.Point(119, 14);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(33, 13);
            this.label13.TabIndex = 31;
            this.label13.Text = "Общ";
            // 
            // btnAddDish
            // 
            this.btnAddDish.Enabled = false;
            this.btnAddDish.Image = ((System.Drawing.Image)(resources.GetObject("btnAddDish.Image")));
            this.btnAddDish.Location = new System.Drawing.Point(134, 27);
            this.btnAddDish.Name = "btnAddDish";
            this.btnAddDish.Size = new System.Drawing.Size(20, 20);
            this.btnAddDish.TabIndex = 46;
            this.btnAddDish.UseVisualStyleBackColor = true;
            this.btnAddDish.Click += new System.EventHandler(this.tBtnAddDish_Click);
            // 
            // btnAddRec
            // 
            this.btnAddRec.Image = ((System.Drawing.Image)(resources.GetObject("btnAddRec.Image")));
            this.btnAddRec.Location = new System.Drawing.Point(12, 27);
            this.btnAddRec.Name = "btnAddRec";
            this.btnAddRec.Size = new System.Drawing.Size(20, 20);
            this.btnAddRec.TabIndex = 47;
            this.btnAddRec.UseVisualStyleBackColor = true;
            this.btnAddRec.Click += new System.EventHandler(this.tBtnAddRec_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(520, 294);
            this.Controls.Add(this.btnAddRec);
            this.Controls.Add(this.btnAddDish);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.lbRec);
            this.Controls.Add(this.lbList);
            this.Controls.Add(this.grClr);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(536, 332);
            this.Name = "Form1";
            this.Text = "Считалка колорий";
            this.menuRecDish.ResumeLayout(false);
            this.MenuRec.ResumeLayout(false);
            this.grClr.ResumeLayout(false);
            this.grClr.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ContextMenuStrip menuRecDish;

        private ToolStripMenuItem mBtnEditRecDish;

        private ContextMenuStrip MenuRec;

        private ToolStripMenuItem mBtnEdit;
        private GroupBox grClr;
        private Label label6;
        private Label label7;
        private ToolStripMenuItem mBtnDelRecDish;
        private ToolStripMenuItem mBtnDel;
        private ToolStrip toolStrip1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tBrnShowDishList;
        private ToolStripButton tBtnShowTree;

        /// <summary>
        /// EListBox raises SelectedItemChanged and MoveItem. Form1 uses them to refresh the panels
        /// and to reorder the Dish tree to match.
        /// </summary>
        private EListBox lbRec;
        private EListBox lbList;
        private Label label1;
        private Label label3;
        private ToolStripMenuItem mBtnAddRecDish;
        private ToolStripMenuItem mBtnAddRec;
        private ToolStripButton tBtnData;
        private Label lblDish;
        private Label lblMassDish;
        private GroupBox groupBox1;
        private Label lblRec;
        private Label lblMassRec;
        private Label label8;
        private Label label9;
        private GroupBox groupBox2;
        private Label lblDay;
        private Label lblMassDay;
        private Label label12;
        private Label label13;
        private Button btnAddDish;
        private Button btnAddRec;

    }
}
