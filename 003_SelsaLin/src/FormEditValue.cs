/*
 * A modal one-line input dialog that reports success only once a check accepts the text. The text
 * overload takes that check from the caller; the number overload installs CheckNumber with the
 * given range. Both then go through ShowDialogOk, which clears the OK flag and the message, shows
 * the window modally and returns the flag. A refused OK keeps the window open, puts the check's
 * message in the red label and returns focus to the box, so the user can retry or cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelsaLin
{
    /// <summary>
    /// Диалог ввода значения. Окно не закрывается по OK, пока проверка не примет текст
    /// </summary>
    public class FormEditValue : Form
    {
        /// <summary>Проверка введенного текста: "" - текст принят, иначе - сообщение для пользователя</summary>
        public delegate string CheckRetValDelegate(string val);

        /// <summary>Принятый текст</summary>
        public string RetVal = "";
        /// <summary>Принятое число (диалог ввода числа)</summary>
        public double Value;

        private CheckRetValDelegate CheckRetVal;
        /// <summary>
        /// Only an accepted OK sets this; Cancel, Esc through CancelButton, and the close box all
        /// leave it false.
        /// </summary>
        private bool bOk;
        private bool bSelectAll;
        private bool bFraction;
        private double MinVal, MaxVal;

        private TextBox txbValue;
        private Label lblMessage;
        private Button btnOk;
        private Button btnCancel;

        public FormEditValue()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Ввод текста
        /// </summary>
        /// <param name="Caption">Заголовок окна</param>
        /// <param name="Val">Начальный текст</param>
        /// <param name="bSelectAll">Выделить начальный текст при открытии</param>
        /// <param name="CheckRetVal">Проверка текста перед закрытием по OK</param>
        public bool ShowDialog(string Caption, string Val, bool bSelectAll, CheckRetValDelegate CheckRetVal)
        {
            this.Text = Caption;
            this.txbValue.Text = Val;
            this.bSelectAll = bSelectAll;
            this.CheckRetVal = CheckRetVal;
            return ShowDialogOk();
        }

        /// <summary>
        /// Ввод числа от MinVal до MaxVal
        /// </summary>
        /// <param name="bFraction">false - только целые числа</param>
        public bool ShowDialog(double Val, bool bFraction, double MinVal, double MaxVal)
        {
            this.Text = "Значение";
            // ToString here and TryParse in CheckNumber both follow the current culture, so under
            // ru-RU the box shows and accepts ',' as the decimal separator.
            this.txbValue.Text = Val.ToString();
            this.bSelectAll = true;
            this.bFraction = bFraction;
            this.MinVal = MinVal;
            this.MaxVal = MaxVal;
            this.CheckRetVal = CheckNumber;
            return ShowDialogOk();
        }

        private bool ShowDialogOk()
        {
            this.bOk = false;
            this.lblMessage.Text = "";
            // The DialogResult is ignored; the answer comes from bOk, which only btnOk_Click sets.
            base.ShowDialog();
            return this.bOk;
        }

        private string CheckNumber(string val)
        {
            double v;
            if (!double.TryParse(val.Trim(), out v))
                return "Значение должно быть числом";
            // The checks run in order, so 'abc' gets the number message, and 2.5 with fractions
            // off and MaxVal 2 gets the whole-number message before the range one.
            if (!bFraction && v != Math.Floor(v))
                return "Значение должно быть целым числом";
            if (v < MinVal || v > MaxVal)
                return "Значение должно быть от " + MinVal.ToString() + " до " + MaxVal.ToString();
            // Value changes only when every check passes, so after a refused entry it still holds
            // the last accepted number.
            Value = v;
            return "";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string msg = CheckRetVal(txbValue.Text);
            if (msg != "")
            {
                lblMessage.Text = msg;
                txbValue.Focus();
                return;
            }
            // RetVal keeps the untrimmed text, even though CheckNumber trimmed it to parse.
            RetVal = txbValue.Text;
            bOk = true;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormEditValue_Shown(object sender, EventArgs e)
        {
            txbValue.Focus();
            if (bSelectAll)
                txbValue.SelectAll();
            else
                txbValue.SelectionStart = txbValue.Text.Length;
        }

        private void InitializeComponent()
        {
            this.txbValue = new TextBox();
            this.lblMessage = new Label();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.txbValue.Location = new Point(12, 12);
            this.txbValue.Name = "txbValue";
            this.txbValue.Size = new Size(260, 20);
            this.lblMessage.ForeColor = Color.Red;
            this.lblMessage.Location = new Point(12, 38);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(260, 30);
            this.btnOk.Location = new Point(116, 72);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.Text = "OK";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.Location = new Point(197, 72);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Отмена";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(284, 107);
            this.Controls.Add(this.txbValue);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEditValue";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Shown += new EventHandler(this.FormEditValue_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
