/*
 * Shows a borderless month calendar at a screen position the caller picks, and reports whether the
 * user confirmed a date. The caller passes the starting date and the position to ShowDialog, which
 * blocks until the form closes. Enter or a click on a date confirms, Escape cancels, and
 * SelectedDate then gives the highlighted day.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CalcCalorie
{
    public class FormCld : Form
    {
        private bool bOk;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MonthCalendar cld;

        /// <summary>
        /// Возвращает выбранную дату
        /// </summary>
        public DateTime SelectedDate
        {
            get
            {
                return this.cld.SelectionStart;
            }
        }

        public FormCld()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Resets bOk before the modal show so that a confirmation from an earlier opening of the
        /// same form is not reported again. Top and Left take effect because StartPosition is
        /// Manual.
        /// </summary>
        public bool ShowDialog(DateTime StartDate, int Top, int Left)
        {
            this.Top = Top;
            this.Left = Left;
            this.cld.SelectionRange = new SelectionRange(StartDate, StartDate);
            this.bOk = false;
            base.ShowDialog();
            return this.bOk;
        }

        /// <summary>
        /// !out PreviewKeyDown
        /// </summary>
        private void monthCalendar1_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Enter counts as confirmation, the same as a mouse pick in cld_DateSelected. Escape
        /// closes with bOk still false, so ShowDialog returns false.
        /// </summary>
        private void monthCalendar1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.IsInputKey = false;
                this.bOk = true;
                this.Close();
                return;
            }
            if (e.KeyCode == Keys.Escape)
            {
                e.IsInputKey = false;
                this.Close();
                return;
            }
        }

        private void cld_DateChanged(object sender, DateRangeEventArgs e)
        {
        }

        /// <summary>
        /// require: <see cref="#monthCalendar1_PreviewKeyDown"/> <br/>
        /// CLOSE - OK
        /// </summary>
        private void cld_DateSelected(object sender, DateRangeEventArgs e)
        {
            this.bOk = true;
            this.Close();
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
            this.cld = new System.Windows.Forms.MonthCalendar();
            this.SuspendLayout();
            // 
            // cld
            // 
            this.cld.Location = new System.Drawing.Point(0, 0);
            this.cld.Name = "cld";
            this.cld.TabIndex = 0;
            this.cld.DateChanged += new System.Windows.Forms.DateRangeEventHandler(this.cld_DateChanged);
            this.cld.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.cld_DateSelected);
            this.cld.KeyDown += new System.Windows.Forms.KeyEventHandler(this.monthCalendar1_KeyDown);
            this.cld.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.monthCalendar1_PreviewKeyDown);
            // 
            // FormCld
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(164, 162);
            this.Controls.Add(this.cld);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormCld";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FormCld";
            this.ResumeLayout(false);
        }
    }
}
