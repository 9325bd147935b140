/*
 * Edits one dish's name and per-100-gram nutrition, or builds a complex dish from weighed
 * component dishes, in a modal dialog. ShowDialog works on a fresh or cloned Dish held in
 * ReturnDish, and it returns true only when OK is pressed and the name checks pass. The text boxes
 * feed parsed values into ReturnDish through the TextChanged handlers, and each accepted change
 * calls FillField to redraw every field from ReturnDish, recomputing calories when auto mode is
 * on. bSetField is raised while FillField writes, so the handlers ignore the changes it makes and
 * the redraw does not loop.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CalcCalorie
{
    public class FormEditDish : Form
    {
        private bool bOk;
        /// <summary>
        /// The list the dish belongs to. It is used for the duplicate-name checks and, when
        /// editing, as the source of the dish at EditDishInd.
        /// </summary>
        private DIR TypeDish;
        /// <summary>
        /// Holds the dish being built or edited; the caller reads it after ShowDialog returns true.
        /// </summary>
        public Dish ReturnDish;
        /// <summary>
        /// True while FillField writes to controls, telling the TextChanged and CheckedChanged
        /// handlers to ignore the events that those writes raise.
        /// </summary>
        private bool bSetField;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txbName;
        private System.Windows.Forms.CheckBox chbxAutoCalcCc;
        private System.Windows.Forms.TextBox txbU;
        private System.Windows.Forms.TextBox txbG;
        private System.Windows.Forms.TextBox txbB;
        private System.Windows.Forms.TextBox txbCc;
        private System.Windows.Forms.Button btnAddDish;
        private System.Windows.Forms.ListBox lbList;
        private System.Windows.Forms.GroupBox grCc100;
        private System.Windows.Forms.ContextMenuStrip menuDish;
        private System.Windows.Forms.ToolStripMenuItem mBtnEditDish;
        private System.Windows.Forms.ToolStripMenuItem mBtnDelDish;
        private System.Windows.Forms.GroupBox grClr;
        private System.Windows.Forms.TextBox txbDish;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txbMass;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnComplex;
        private System.Windows.Forms.GroupBox grbCompl;

        public FormEditDish()
        {
            InitializeComponent();
        }

        public bool ShowDialog(DIR TypeDish)
        {
            return ShowDialog(TypeDish, -1);
        }
        /// <param name="indEditDish">-1 - adding, otherwise - editing</param>
        public bool ShowDialog(DIR TypeDish, int indEditDish)
        {
            this.TypeDish = TypeDish;
            this.EditDishInd = indEditDish;
            // Adding starts from an empty name and a mass of 100. Editing works on the result of
            // Clone on the stored dish rather than on the stored object itself.
            if (EditDishInd == -1)
            {
                this.ReturnDish = new Dish("", (SelsaLin.DBItem)TypeDish);
                this.ReturnDish.Mass = 100;
            }
            else
            {
                this.ReturnDish = ((Dish)TypeDish.Items[indEditDish]).Clone();
            }
            this.bOk = false;
            this.txbName.Text = this.ReturnDish.Name;
            this.FillField();
            this.FillListLb();
            // The complex-dish panel starts open for a complex dish and collapsed otherwise.
            this.OpenCloseGrbComplex(this.ReturnDish.IsCompl);
            base.ShowDialog();
            return this.bOk;
        }
        /// <summary>
        /// -1 in add mode, otherwise the index of the edited dish in TypeDish.Items. It is set by
        /// ShowDialog and read by the OK check and the Shown handler.
        /// </summary>
        private int EditDishInd = -1;

        private void FormEditDish_Shown(object sender, EventArgs e)
        {
            // Focus goes to the name box for a new dish and to the calorie box for an existing
            // one.
            if (this.EditDishInd == -1)
            {
                this.txbName.Focus();
            }
            else
            {
                this.txbCc.Focus();
            }
        }

        /// <summary>
        /// CLOSE - OK
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            string name = this.txbName.Text.Trim();
            // A blank or whitespace-only name shows a message and keeps the dialog open.
            if (name == "")
            {
                MessageBox.Show("Имя блюда не может быть пустым");
            }
            else
            {
                #region проверки правильности введенных данных
                // When adding, any existing record with this name is rejected. When editing, the
                // search runs only if the name changed, so keeping the current name does not match
                // the dish against itself.
                if (EditDishInd == -1)
                {
                    if (TypeDish.IndexOfRecord(name, "dish") != -1)
                    {
                        MessageBox.Show("Блюдо с таким именем уже есть в списке");
                        return;
                    }
                }
                else
                {
                    if (TypeDish.Items[EditDishInd].Name != name)
                    {
                        if (TypeDish.IndexOfRecord(name, "dish") != -1)
                        {
                            MessageBox.Show("Блюдо с таким именем уже есть в списке");
                            return;
                        }
                    }
                }
                #endregion
                // The name reaches ReturnDish only here; typing in txbName does not change it
                // until OK succeeds.
                this.ReturnDish.Name = name;
                this.bOk = true;
                this.Close();
            }
        }

        /// <summary>
        /// CLOSE - Cancel
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel closes with bOk still false, so ShowDialog returns false.
            this.Close();
        }

        /// <summary>
        /// Energy per 100 g from protein, fat and carbohydrate at 4, 9 and 4 kcal per gram; a box
        /// that does not parse adds nothing. For protein 10, fat 5 and carbohydrate 20 the result
        /// is 40 + 45 + 80 = 165.
        /// </summary>
        private double CalcCc()
        {
            double B, U, G;
            double Cc = 0;
            if (Double.TryParse(this.txbB.Text, out B))
            {
                Cc += 4 * B;
            }
            if (Double.TryParse(this.txbG.Text, out G))
            {
                Cc += 9 * G;
            }
            if (Double.TryParse(this.txbU.Text, out U))
            {
                Cc += 4 * U;
            }
            return Math.Round(Cc, 2);
        }

        private void FillField()
        {
            // Stays raised for the whole method, because each Text or Checked assignment below
            // raises an event whose handler would otherwise call FillField again.
            this.bSetField = true;
            if (this.ReturnDish.IsCompl == false)
            {
                this.grCc100.Enabled = true;
                this.txbMass.Text = "";
                this.txbDish.Text = "";
                // In auto mode the calorie box is read-only, and CaloriesPer100 is overwritten
                // from the three nutrient boxes before it is shown.
                if (this.chbxAutoCalcCc.Checked == true)
                {
                    this.txbCc.ReadOnly = true;
                    this.txbCc.BackColor = System.Drawing.SystemColors.Control;
                    this.ReturnDish.CaloriesPer100 = this.CalcCc();
                }
                else
                {
                    this.txbCc.ReadOnly = false;
                    this.txbCc.BackColor = System.Drawing.SystemColors.Window;
                }
                this.SetTxb(this.txbCc, this.ReturnDish.CaloriesPer100);
                // A nutrient value of -1 is shown as an empty box.
                if (this.ReturnDish.ProteinPer100 == -1)
                {
                    this.txbB.Text = "";
                }
                else
                {
                    this.SetTxb(this.txbB, this.ReturnDish.ProteinPer100);
                }
                if (this.ReturnDish.FatPer100 == -1)
                {
                    this.txbG.Text = "";
                }
                else
                {
                    this.SetTxb(this.txbG, this.ReturnDish.FatPer100);
                }
                if (ReturnDish.CarbsPer100 == -1)
                {
                    this.txbU.Text = "";
                }
                else
                {
                    this.SetTxb(this.txbU, this.ReturnDish.CarbsPer100);
                }
            }
            else//блюдо составное
            {
                // A complex dish always shows computed values. Auto mode is forced, the per-100 g
                // group is disabled, total mass and the composition text come from the dish, and
                // values are rounded to one decimal.
                this.chbxAutoCalcCc.Checked = true;
                this.txbCc.ReadOnly = true;
                this.txbCc.BackColor = System.Drawing.SystemColors.Control;
                this.grCc100.Enabled = false;
                this.txbMass.Text = this.ReturnDish.GetTotalMass(1).ToString();
                this.txbDish.Text = this.ReturnDish.ToString(1);
                this.txbCc.Text = Math.Round(this.ReturnDish.CaloriesPer100, 1).ToString();
                if (this.ReturnDish.ProteinPer100 == -1)
                {
                    this.txbB.Text = "";
                }
                else
                {
                    this.txbB.Text = Math.Round(this.ReturnDish.ProteinPer100, 1).ToString();
                }
                if (this.ReturnDish.FatPer100 == -1)
                {
                    this.txbG.Text = "";
                }
                else
                {
                    this.txbG.Text = Math.Round(this.ReturnDish.FatPer100, 1).ToString();
                }
                if (this.ReturnDish.CarbsPer100 == -1)
                {
                    this.txbU.Text = "";
                }
                else
                {
                    this.txbU.Text = Math.Round(this.ReturnDish.CarbsPer100, 1).ToString();
                }
            }
            this.bSetField = false;
        }

        /// <summary>
        /// Writes Val into Txb unless its text already reads as Val, so text being typed, such as
        /// "1,0" on the way to "1,05", is not rewritten as "1".
        /// </summary>
        private void SetTxb(TextBox Txb, double Val)
        {
            double Val_;
            if (Double.TryParse(Txb.Text, out Val_) == false || Val_ != Val)
            {
                Txb.Text = Val.ToString();
            }
        }

        private void chbxAutoCalcCc_CheckedChanged(object sender, EventArgs e)
        {
            // Skipped while FillField itself sets the check box, as the complex branch does.
            if (bSetField == false)
            {
                this.FillField();
            }
        }

        /// <summary>
        /// проверка и конвертация тхб в число
        /// </summary>
        private bool GetValTxb(TextBox Txb, double minVal, ref double Val, bool emptyIsVal)
        {
            //недопустимый вариант ввода: пустое значение только если это значение не обязательно
            if ((emptyIsVal == true) && (Txb.Text.Trim() == ""))
                return false;
            // An empty box with emptyIsVal true has already returned false without being marked,
            // so an optional field left blank keeps its stored value and its normal color. Any
            // other text that fails to parse, falls below minVal, or starts or ends with a comma
            // is painted LightCoral and leaves Val unchanged.
            double Val_ = 0;
            if (Double.TryParse(Txb.Text, out Val_) == false)
            {
                Txb.BackColor = System.Drawing.Color.LightCoral;
                return false;
            }
            if (Val_ < minVal)
            {
                Txb.BackColor = System.Drawing.Color.LightCoral;
                return false;
            }
            // The text is non-empty here, because empty text already failed TryParse. A leading or
            // trailing comma, as in "5," while typing "5,5", is rejected whatever TryParse made of
            // it.
            if ((Txb.Text[Txb.Text.Length - 1] == ',') || (Txb.Text[0] == ','))
            {
                Txb.BackColor = System.Drawing.Color.LightCoral;
                return false;
            }
            // On success the color goes back to the one that matches the box's read-only state,
            // undoing any earlier red.
            Txb.BackColor = Txb.ReadOnly ? System.Drawing.SystemColors.Control : System.Drawing.SystemColors.Window;
            Val = Val_;
            return true;
        }

        private void txbCc_TextChanged(object sender, EventArgs e)
        {
            if (bSetField == false)
            {
                // Val starts as the stored value, so a rejected entry leaves CaloriesPer100 as it
                // was. The minimum of 1 makes 0 invalid.
                double Val = this.ReturnDish.CaloriesPer100;
                if (GetValTxb(this.txbCc, 1, ref Val, false))
                {
                    this.ReturnDish.CaloriesPer100 = Val;
                    this.FillField();
                }
            }
        }

        private void txbB_TextChanged(object sender, EventArgs e)
        {
            if (bSetField == false)
            {
                // Nutrients accept 0 and may be left blank. After an accepted value FillField
                // runs, so auto mode recomputes calories; the fat and carbohydrate handlers below
                // follow the same pattern.
                double Val = this.ReturnDish.ProteinPer100;
                if (GetValTxb(this.txbB, 0, ref Val, true))
                {
                    this.ReturnDish.ProteinPer100 = Val;
                    this.FillField();
                }
            }
        }

        private void txbG_TextChanged(object sender, EventArgs e)
        {
            if (bSetField == false)
            {
                double Val = this.ReturnDish.FatPer100;
                if (GetValTxb(this.txbG, 0, ref Val, true))
                {
                    this.ReturnDish.FatPer100 = Val;
                    this.FillField();
                }
            }
        }

        private void txbU_TextChanged(object sender, EventArgs e)
        {
            if (bSetField == false)
            {
                double Val = this.ReturnDish.CarbsPer100;
                if (GetValTxb(this.txbU, 0, ref Val, true))
                {
                    this.ReturnDish.CarbsPer100 = Val;
                    this.FillField();
                }
            }
        }

        private void FillListLb()
        {
            // Rebuilds the list so that row i always shows Children[i]. The edit and delete
            // handlers rely on this when they index Children by SelectedIndex.
            this.lbList.Items.Clear();
            for (int x = 0; x < this.ReturnDish.Children.Count; x++)
            {
                this.lbList.Items.Add(this.ReturnDish.Children[x].Name + " >> " + this.ReturnDish.Children[x].Mass + "гр");
            }
        }

        private void btnAddDish_Click(object sender, EventArgs e)
        {
            // The picked dish is added as Clone(f.mass), carrying the mass chosen in FormAddDish,
            // and the panel toggle is then disabled. f is disposed whether or not a dish was
            // picked.
            FormAddDish f = new FormAddDish();
            if (f.ShowDialog(true))
            {
                this.ReturnDish.Children.Add(f.ReturnDish.Clone(f.mass));
                this.FillListLb();
                this.FillField();
                this.btnComplex.Enabled = false;
            }
            f.Dispose();
        }

        private void lbList_DoubleClick(object sender, EventArgs e)
        {
            int Ind = this.lbList.SelectedIndex;
            // The edit handler indexes Children by SelectedIndex directly, so a double-click with
            // no row selected must stop here.
            if (Ind == -1)
                return;
            this.mBtnEditDish_Click(null, null);
        }

        private void menuDish_Opening(object sender, CancelEventArgs e)
        {
            int Ind = this.lbList.SelectedIndex;
            // Cancelling the menu when no row is selected is what lets the edit and delete items
            // assume a valid SelectedIndex.
            if (Ind == -1)
                e.Cancel = true;
        }

        /// <summary>
        /// One value editor is reused for every mass edit and is disposed with this form.
        /// </summary>
        private SelsaLin.FormEditValue frmEd = new SelsaLin.FormEditValue();
        private void mBtnEditDish_Click(object sender, EventArgs e)
        {
            Dish d = this.ReturnDish.Children[this.lbList.SelectedIndex];
            // The stored mass is offered with the bounds 1 and int.MaxValue. The result is cast to
            // int and written into the child in place, then both displays are refreshed.
            if (this.frmEd.ShowDialog(d.Mass, false, 1, int.MaxValue))
            {
                d.Mass = (int)this.frmEd.Value;
                this.FillListLb();
                this.FillField();
            }
        }

        private void mBtnDelDish_Click(object sender, EventArgs e)
        {
            int Ind = this.lbList.SelectedIndex;
            if (MessageBox.Show("Действительно удалить?", "Удаление", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this.ReturnDish.Children.RemoveAt(Ind);
                this.FillListLb();
                this.FillField();
                // The toggle is re-enabled only if removing the row left the dish non-complex.
                if (this.ReturnDish.IsCompl == false)
                {
                    this.btnComplex.Enabled = true;
                }
            }
        }
        private void btnComplex_Click(object sender, EventArgs e)
        {
            // Height 18 is the collapsed height set by OpenCloseGrbComplex, so that number doubles
            // as the panel's open or closed state. The two must change together.
            if (this.grbCompl.Height == 18)
            {
                this.OpenCloseGrbComplex(true);
            }
            else
            {
                this.OpenCloseGrbComplex(false);
            }
        }

        private void OpenCloseGrbComplex(bool bOpen)
        {
            if (bOpen)
            {
                this.grbCompl.Height = 242;
                this.Height = 429;
                this.grbCompl.ForeColor = SystemColors.ControlText;
                this.btnComplex.Image = Properties.Resources.downarrow;
            }
            else
            {
                this.grbCompl.Height = 18;
                this.Height = 207;
                this.grbCompl.ForeColor = SystemColors.GrayText;
                this.btnComplex.Image = Properties.Resources.rightarrow;
            }
            // For a complex dish the toggle is disabled, whatever state the panel is in.
            this.btnComplex.Enabled = !this.ReturnDish.IsCompl;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                // frmEd is owned by this form and is released together with the designer
                // components.
                frmEd.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEditDish));
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.chbxAutoCalcCc = new System.Windows.Forms.CheckBox();
            this.txbU = new System.Windows.Forms.TextBox();
            this.txbG = new System.Windows.Forms.TextBox();
            this.txbB = new System.Windows.Forms.TextBox();
            this.txbCc = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txbName = new System.Windows.Forms.TextBox();
            this.btnAddDish = new System.Windows.Forms.Button();
            this.lbList = new System.Windows.Forms.ListBox();
            this.menuDish = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mBtnEditDish = new System.Windows.Forms.ToolStripMenuItem();
            this.mBtnDelDish = new System.Windows.Forms.ToolStripMenuItem();
            this.grCc100 = new System.Windows.Forms.GroupBox();
            this.grbCompl = new System.Windows.Forms.GroupBox();
            this.grClr = new System.Windows.Forms.GroupBox();
            this.txbDish = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txbMass = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.btnComplex = new System.Windows.Forms.Button();
            this.menuDish.SuspendLayout();
            this.grCc100.SuspendLayout();
            this.grbCompl.SuspendLayout();
            this.grClr.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOk.Location = new System.Drawing.Point(12, 370);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.Location = new System.Drawing.Point(456, 370);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "кКал";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(135, 27);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Белки";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(246, 27);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(38, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Жиры";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(357, 26);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(58, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "Углеводы";
            // 
            // chbxAutoCalcCc
            // 
            this.chbxAutoCalcCc.Location = new System.Drawing.Point(13, 50);
            this.chbxAutoCalcCc.Name = "chbxAutoCalcCc";
            this.chbxAutoCalcCc.Size = new System.Drawing.Size(178, 16);
            this.chbxAutoCalcCc.TabIndex = 18;
            this.chbxAutoCalcCc.Text = "Автоматически считать кКал";
            this.chbxAutoCalcCc.UseVisualStyleBackColor = true;
            this.chbxAutoCalcCc.CheckedChanged += new System.EventHandler(this.chbxAutoCalcCc_CheckedChanged);
            // 
            // txbU
            // 
            this.txbU.Location = new System.Drawing.Point(415, 24);
            this.txbU.Name = "txbU";
            this.txbU.Size = new System.Drawing.Size(56, 20);
            this.txbU.TabIndex = 25;
            this.txbU.TextChanged += new System.EventHandler(this.txbU_TextChanged);
            // 
            // txbG
            // 
            this.txbG.Location = new System.Drawing.Point(284, 24);
            this.txbG.Name = "txbG";
            this.txbG.Size = new System.Drawing.Size(56, 20);
            this.txbG.TabIndex = 24;
            this.txbG.TextChanged += new System.EventHandler(this.txbG_TextChanged);
            // 
            // txbB
            // 
            this.txbB.Location = new System.Drawing.Point(173, 24);
            this.txbB.Name = "txbB";
            this.txbB.Size = new System.Drawing.Size(56, 20);
            this.txbB.TabIndex = 23;
            this.txbB.TextChanged += new System.EventHandler(this.txbB_TextChanged);
            // 
            // txbCc
            // 
            this.txbCc.Location = new System.Drawing.Point(48, 24);
            this.txbCc.Name = "txbCc";
            this.txbCc.Size = new System.Drawing.Size(56, 20);
            this.txbCc.TabIndex = 22;
            this.txbCc.Text = "0";
            this.txbCc.TextChanged += new System.EventHandler(this.txbCc_TextChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(9, 15);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(57, 13);
            this.label12.TabIndex = 15;
            this.label12.Text = "Название";
            // 
            // txbName
            // 
            this.txbName.Location = new System.Drawing.Point(68, 12);
            this.txbName.Name = "txbName";
            this.txbName.Size = new System.Drawing.Size(463, 20);
            this.txbName.TabIndex = 16;
            // 
            // btnAddDish
            // 
            this.btnAddDish.Location = new System.Drawing.Point(6, 159);
            this.btnAddDish.Name = "btnAddDish";
            this.btnAddDish.Size = new System.Drawing.Size(507, 24);
            this.btnAddDish.TabIndex = 29;
            this.btnAddDish.Text = "Добавить блюдо";
            this.btnAddDish.UseVisualStyleBackColor = true;
            this.btnAddDish.Click += new System.EventHandler(this.btnAddDish_Click);
            // 
            // lbList
            // 
            this.lbList.ContextMenuStrip = this.menuDish;
            this.lbList.FormattingEnabled = true;
            this.lbList.Location = new System.Drawing.Point(6, 23);
            this.lbList.Name = "lbList";
            this.lbList.Size = new System.Drawing.Size(507, 134);
            this.lbList.TabIndex = 28;
            this.lbList.DoubleClick += new System.EventHandler(this.lbList_DoubleClick);
            // 
            // menuDish
            // 
            this.menuDish.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mBtnEditDish,
            this.mBtnDelDish});
            this.menuDish.Name = "menuDish";
            this.menuDish.Size = new System.Drawing.Size(155, 48);
            this.menuDish.Opening += new System.ComponentModel.CancelEventHandler(this.menuDish_Opening);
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
            // grCc100
            // 
            this.grCc100.Controls.Add(this.chbxAutoCalcCc);
            this.grCc100.Controls.Add(this.txbCc);
            this.grCc100.Controls.Add(this.label3);
            this.grCc100.Controls.Add(this.txbU);
            this.grCc100.Controls.Add(this.label4);
            this.grCc100.Controls.Add(this.txbG);
            this.grCc100.Controls.Add(this.label5);
            this.grCc100.Controls.Add(this.txbB);
            this.grCc100.Controls.Add(this.label2);
            this.grCc100.Location = new System.Drawing.Point(12, 38);
            this.grCc100.Name = "grCc100";
            this.grCc100.Size = new System.Drawing.Size(519, 78);
            this.grCc100.TabIndex = 27;
            this.grCc100.TabStop = false;
            this.grCc100.Text = "в 100гр";
            // 
            // grbCompl
            // 
            this.grbCompl.Controls.Add(this.lbList);
            this.grbCompl.Controls.Add(this.btnAddDish);
            this.grbCompl.Controls.Add(this.grClr);
            this.grbCompl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grbCompl.Location = new System.Drawing.Point(12, 122);
            this.grbCompl.Name = "grbCompl";
            this.grbCompl.Size = new System.Drawing.Size(519, 242);
            this.grbCompl.TabIndex = 30;
            this.grbCompl.TabStop = false;
            this.grbCompl.Text = "Комплексное блюдо";
            // 
            // grClr
            // 
            this.grClr.Controls.Add(this.txbDish);
            this.grClr.Controls.Add(this.label6);
            this.grClr.Controls.Add(this.txbMass);
            this.grClr.Controls.Add(this.label7);
            this.grClr.Location = new System.Drawing.Point(6, 189);
            this.grClr.Name = "grClr";
            this.grClr.Size = new System.Drawing.Size(507, 43);
            this.grClr.TabIndex = 33;
            this.grClr.TabStop = false;
            // 
            // txbDish
            // 
            this.txbDish.Location = new System.Drawing.Point(152, 14);
            this.txbDish.Name = "txbDish";
            this.txbDish.ReadOnly = true;
            this.txbDish.Size = new System.Drawing.Size(349, 20);
            this.txbDish.TabIndex = 32;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label6.Location = new System.Drawing.Point(4, 17);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(45, 13);
            this.label6.TabIndex = 13;
            this.label6.Text = "Масса";
            // 
            // txbMass
            // 
            this.txbMass.Location = new System.Drawing.Point(50, 14);
            this.txbMass.Name = "txbMass";
            this.txbMass.ReadOnly = true;
            this.txbMass.Size = new System.Drawing.Size(56, 20);
            this.txbMass.TabIndex = 26;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label7.Location = new System.Drawing.Point(119, 17);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(33, 13);
            this.label7.TabIndex = 31;
            this.label7.Text = "Общ";
            // 
            // btnComplex
            // 
            this.btnComplex.Image = Properties.Resources.rightarrow;
            this.btnComplex.Location = new System.Drawing.Point(128, 120);
            this.btnComplex.Name = "btnComplex";
            this.btnComplex.Size = new System.Drawing.Size(20, 20);
            this.btnComplex.TabIndex = 34;
            this.btnComplex.UseVisualStyleBackColor = true;
            this.btnComplex.Click += new System.EventHandler(this.btnComplex_Click);
            // 
            // FormEditDish
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(542, 401);
            this.Controls.Add(this.btnComplex);
            this.Controls.Add(this.grCc100);
            this.Controls.Add(this.grbCompl);
            this.Controls.Add(this.txbName);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormEditDish";
            this.Text = "Редактор блюда";
            this.Shown += new System.EventHandler(this.FormEditDish_Shown);
            this.menuDish.ResumeLayout(false);
            this.grCc100.ResumeLayout(false);
            this.grCc100.PerformLayout();
            this.grbCompl.ResumeLayout(false);
            this.grClr.ResumeLayout(false);
            this.grClr.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
