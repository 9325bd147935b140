/*
 * Searches dish names across every category of DB as the user types, and returns the chosen match
 * as a pair of indexes. The caller sets DB, shows the form modally, and when bOk is true reads
 * ActT for the category index and ActD for the dish index. MatchLocations and the list box are
 * filled in step, so row i of the list and MatchLocations[i] describe the same dish.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CalcCalorie
{
    public class FormFind : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListBox lb;
        private System.Windows.Forms.TextBox txb;
        private System.Windows.Forms.Button btnClose;

        /// <summary>
        /// X is the index in DB.Items; Y is the index inside that category's Items.
        /// </summary>
        public List<Point> MatchLocations = new List<Point>();
        public bool bOk;
        public DIR DB;

        public FormFind()
        {
            InitializeComponent();
        }

        /// <summary>
        /// выбранный тип
        /// </summary>
        public int ActT
        {
            get
            {
                // bOk is set only when a row is selected, so read ActT and ActD only after bOk
                // comes back true.
                return this.MatchLocations[this.lb.SelectedIndex].X;
            }
        }
        /// <summary>
        /// выбранное значение
        /// </summary>
        public int ActD
        {
            get
            {
                return this.MatchLocations[this.lb.SelectedIndex].Y;
            }
        }
        /// <summary>
        /// open - <see cref="#lb"/>
        /// </summary>
        private void FormFind_Shown(object sender, EventArgs e)
        {
            // All state is reset each time the form is shown, so one instance can be reused for
            // several searches.
            this.MatchLocations.Clear();
            this.lb.Items.Clear();
            this.txb.Text = "";
            this.bOk = false;
            this.txb.Focus();
        }
        /// <summary>
        /// CLOSE
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// регистро независимое<br/>
        /// является ли подстрока likeStr частью sourceStr
        /// </summary>
        private bool FindLike(string sourceStr, string likeStr)
        {
            // Empty inputs give false. The likeStr check also keeps ls[indLike] in range below.
            if (sourceStr == "")
                return false;
            if (likeStr == "")
                return false;
            string ss = sourceStr.ToUpper();
            string ls = likeStr.ToUpper();
            int indLike = 0;
            // On a mismatch, indCh steps back by the matched length, and the loop increment
            // resumes the scan one character after where the partial match began. For "AAB" and
            // "AB", the first A matches and the second A fails, so indCh goes back to 0; the scan
            // restarts at index 1 and finds "AB".
            for (int indCh = 0; indCh < ss.Length; indCh++)
            {
                if (ss[indCh] == ls[indLike])
                {
                    indLike++;
                    if (indLike == ls.Length)
                        return true;
                }
                else
                {
                    indCh -= indLike;
                    indLike = 0;
                }
            }
            return false;
        }

        /// <summary>
        /// ищем по str
        /// </summary>
        private void txb_TextChanged(object sender, EventArgs e)
        {
            this.MatchLocations.Clear();
            this.lb.Items.Clear();
            string str = this.txb.Text;
            // An empty query leaves both lists empty rather than listing every dish.
            if (str == "")
            {
                return;
            }
            for (int indT = 0; indT < DB.Items.Count; indT++)
                for (int indD = 0; indD < DB.Items[indT].Items.Count; indD++)
                {
                    string s = DB.Items[indT].Items[indD].Name;
                    if (FindLike(s, str))
                    {
                        // Both entries are added together to keep each list row paired with its
                        // location.
                        this.MatchLocations.Add(new Point(indT, indD));
                        this.lb.Items.Add(DB.Items[indT].Name + " >> " + s);
                    }
                }
        }

        /// <summary>
        /// CLOSE - OK
        /// </summary>
        private void lb_DoubleClick(object sender, EventArgs e)
        {
            // Without a selection nothing happens, so bOk can become true only when a row is
            // chosen.
            if (lb.SelectedIndex == -1)
            {
                return;
            }
            this.bOk = true;
            this.Close();
        }

        /// <summary>
        /// конвертим нажатия с клавиатуры впоследствии используя это в DoubleClick
        /// </summary>
        private void txb_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.IsInputKey = false;
                this.Close();
                return;
            }
        }
        /// <summary>
        /// конвертим нажатия с клавиатуры впоследствии используя это в DoubleClick
        /// </summary>
        private void lb_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.IsInputKey = false;
                this.Close();
                return;
            }
            if (e.KeyCode == Keys.Return)
            {
                e.IsInputKey = false;
                // Enter in the list acts like a double-click. Escape, here and in the text box,
                // closes the form with bOk false.
                lb_DoubleClick(null, null);
                return;
            }
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFind));
            this.lb = new System.Windows.Forms.ListBox();
            this.txb = new System.Windows.Forms.TextBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lb
            // 
            this.lb.FormattingEnabled = true;
            this.lb.Location = new System.Drawing.Point(12, 38);
            this.lb.Name = "lb";
            this.lb.Size = new System.Drawing.Size(447, 186);
            this.lb.TabIndex = 2;
            this.lb.DoubleClick += new System.EventHandler(this.lb_DoubleClick);
            this.lb.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.lb_PreviewKeyDown);
            // 
            // txb
            // 
            this.txb.Location = new System.Drawing.Point(12, 12);
            this.txb.Name = "txb";
            this.txb.Size = new System.Drawing.Size(447, 20);
            this.txb.TabIndex = 1;
            this.txb.TextChanged += new System.EventHandler(this.txb_TextChanged);
            this.txb.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txb_PreviewKeyDown);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(384, 231);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Закрыть";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FormFind
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(471, 266);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.txb);
            this.Controls.Add(this.lb);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormFind";
            this.Text = "Поиск блюда";
            this.Shown += new System.EventHandler(this.FormFind_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
