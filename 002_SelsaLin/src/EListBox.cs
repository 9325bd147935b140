/*
 * A scrollable list control that draws every item onto one bitmap inside a PictureBox, with
 * selection, optional check boxes and drag reordering by mouse. Each item takes StepY pixels.
 * ResizeIm sizes the picture to hold all rows, and DrawAll repaints it from Itm, actI and the drag
 * state. A drag runs from im_MouseDown through im_MouseMove to im_MouseUp, which moves the item
 * and raises MoveItem.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace SelsaLin {
	[ToolboxBitmap(typeof(EListBox), "EListBox.bmp"), DefaultEvent("SelectedItemChanged")]
	/// <summary>Простой список с возможностью перестановки позиций и подержкой шаблонов.</summary>
	public class EListBox : UserControl {
		System.Drawing.Graphics gr;
		public List<Item> Itm = new List<Item>();
		/// <summary>
		/// downInd and DownItm hold the pressed row and moveInd the row it would drop on. pDownY is
		/// the press Y, or -1 when no press is active, and pMoveY is the latest pointer Y.
		/// </summary>
		int downInd = -1, moveInd = -1, pDownY = -1, pMoveY;
		Item DownItm = null;
		bool bMoveItem = false;
		Pen pnSel = new Pen(Color.Black);
		Brush brSel = new SolidBrush(Color.FromArgb(230, 230, 255));
		Brush brMove = new SolidBrush(Color.FromArgb(100, 230, 230, 255));
		int actI = -1;
		bool checkMode = false;
		bool mCheck = true;
		int stepY = 15;
		bool readOnly = false;
		bool moveItems = true;
		Color bkColor = Color.White;

		private IContainer components = null;
		private PictureBox im;

		public EListBox() {
			InitializeComponent();
			im.Image = new Bitmap(im.Width, im.Height);
			gr = Graphics.FromImage(im.Image);
			ResizeIm();
			DrawAll();
		}

		[DefaultValue(-1)]
		public int SelectedIndex {
			get {
				return actI;
			}
			set {
				// -1 means no selection, and assigning the current value raises no event.
				if (value < -1 || value >= Itm.Count)
					throw new Exception("Ошибка: Индекс вне границ массива.");
				if (value == actI)
					return;
				actI = value;
				OnSelectedItemChanged();
				DrawAll();
			}
		}

		public delegate void SelectedItemChangedDelegate(object Sender);
		/// <summary>выбор значения</summary>
		public event SelectedItemChangedDelegate SelectedItemChanged;
		/// <summary>запускает событие "выбор значения"</summary>
		public void OnSelectedItemChanged() {
			if (SelectedItemChanged != null)
				SelectedItemChanged(this);
		}

		[DefaultValue(false)]
		public bool CheckMode {
			get {
				return checkMode;
			}
			set {
				checkMode = value;
				DrawAll();
			}
		}

		[DefaultValue(true)]
		public bool MultCheck {
			get {
				return mCheck;
			}
			set {
				mCheck = value;
			}
		}
		public delegate void CheckChangedDelegate(object Sender, int ind);
		/// <summary>изменение отметки</summary>
		public event CheckChangedDelegate CheckChanged;
		/// <summary>запускает событие "изменение отметки"</summary>
		public void OnCheckChanged(int ind) {
			if (CheckChanged != null)
				CheckChanged(this, ind);
		}

		[DefaultValue(false)]
		public bool ReadOnly {
			get {
				return readOnly;
			}
			set {
				readOnly = value;
				DrawAll();
			}
		}

		[DefaultValue(15)]
		public int StepY {
			get {
				return stepY;
			}
			set {
				stepY = value;
				ResizeIm();
				DrawAll();
			}
		}
		public int Count {
			get {
				return Itm.Count;
			}
		}

		[DefaultValue(true)]
		public bool MoveItems {
			get {
				return moveItems;
			}
			set {
				moveItems = value;
			}
		}

		public delegate void MoveItemDelegate(object Sender, int oldInd, int newInd);
		/// <summary>перемещение значения</summary>
		public event MoveItemDelegate MoveItem;
		/// <summary>запускает событие "перемещение значения"</summary>
		public void OnMoveItem(int oldInd, int newInd) {
			if (MoveItem != null)
				MoveItem(this, oldInd, newInd);
		}

		public Color BkColor {
			get {
				return bkColor;
			}
			set {
				bkColor = value;
			}
		}

		/// <summary>заполнение списка из массива строк</summary>
		/// <param name="strL">массив строк</param>
		public void Refill(string[] strL) {
			Clear();
			actI = -1;
			for (int i = 0; i < strL.Length; i++)
				Itm.Add(new Item(strL[i], false));
			ResizeIm();
			DrawAll();
		}
		/// <summary>заполнение списка из списка значений</summary>
		/// <param name="itmL">список значений</param>
		public void Refill(List<Item> itmL) {
			// The given list is used by reference, so later changes to it appear at the next
			// redraw. The selection is cleared without raising SelectedItemChanged.
			actI = -1;
			Itm = itmL;
			ResizeIm();
			DrawAll();
		}

		public override void Refresh() {
			ResizeIm();
			DrawAll();
			base.Refresh();
		}

		public class Item {
			public string Str;
			public bool Checked;
			public int Tag;
			public Brush brText;
			public Font Font;

			public Item(string Str) {
				this.Str = Str;
				brText = new SolidBrush(Color.Black);
				Font = new Font("Microsoft Sans Serif", 8.25f);
			}
			public Item(string Str, bool Checked) {
				this.Str = Str;
				this.Checked = Checked;
				brText = new SolidBrush(Color.Black);
				Font = new Font("Microsoft Sans Serif", 8.25f);
			}
			public Item(string Str, bool Checked, Brush TextBrush) {
				this.Str = Str;
				this.Checked = Checked;
				brText = TextBrush;
				Font = new Font("Microsoft Sans Serif", 8.25f);
			}
			public Item(string Str, bool Checked, Brush TextBrush, Font TextFont) {
				this.Str = Str;
				this.Checked = Checked;
				brText = TextBrush;
				Font = TextFont;
			}
		}

		/// <summary>Добавить новый элемент с отметкой и шаблоном</summary>
		public void Add(string s, bool Checked) {
			Itm.Add(new Item(s, Checked));
			ResizeIm();
			DrawAll();
		}
		/// <summary>Добавить новый элемент со значением по-умолчанию false</summary>
		public void Add(string s) {
			Add(s, false);
		}
		/// <summary>Удалить</summary>
		/// <param name="ind">индекс</param>
		public void RemoveAt(int ind) {
			// The selection follows its item: removing the selected item clears it, and removing a
			// row above shifts the index down by one, all without an event.
			Itm.RemoveAt(ind);
			if (actI == ind)
				actI = -1;
			else if (actI > ind)
				actI--;
			ResizeIm();
			DrawAll();
		}
		/// <summary>вставить</summary>
		/// <param name="ind">индекс</param>
		/// <param name="s">элемент</param>
		public void InsertBefor(int ind, string s, bool Checked) {
			Itm.Insert(ind, new Item(s, Checked));
			if (actI >= ind)
				actI++;
			ResizeIm();
			DrawAll();
		}
		/// <summary>очистка всего массива</summary>
		public void Clear() {
			Itm.Clear();
			actI = -1;
			ResizeIm();
			DrawAll();
		}
		/// <summary>установка отметки</summary>
		public void SetCheck(int ind, bool Checked) {
			if (Itm[ind].Checked == Checked)
				return;
			Itm[ind].Checked = Checked;
			// With MultCheck off, checking one item unchecks all others, yet CheckChanged is
			// raised once, for ind only.
			if (Checked && !mCheck) {
				for (int i = 0; i < Itm.Count; i++)
					if (i != ind && Itm[i].Checked)
						Itm[i].Checked = false;
			}
			DrawAll();
			OnCheckChanged(ind);
		}
		/// <summary>Автоскроллинг по выделению</summary>
		public void ScrollToSelect() {
			if (!VerticalScroll.Visible)
				return;
			if (SelectedIndex == -1)
				return;
			// The row's top and bottom in content pixels are compared with the visible window, and
			// a row partly out of view is brought to about the middle. For example, with stepY 15,
			// index 20, scroll 0 and height 100: d2=315, so ss=315-50=265, clamped to Maximum.
			int i = SelectedIndex * stepY;
			int d = i - VerticalScroll.Value;
			int d2 = i + stepY - VerticalScroll.Value;
			if (d >= 0 && d2 < ClientRectangle.Height)
				return;
			int ss = VerticalScroll.Value;
			if (d < 0)
				ss -= ClientRectangle.Height / 2 - d;
			if (d2 >= ClientRectangle.Height)
				ss += d2 - ClientRectangle.Height / 2;
			if (ss < 0)
				ss = 0;
			if (ss > VerticalScroll.Maximum)
				ss = VerticalScroll.Maximum;
			AutoScrollPosition = new Point(0, ss);
		}

		void DrawAll() {
			gr.Clear(bkColor);
			int i, y, sh;
			for (i = 0; i < Itm.Count; i++) {
				y = i * stepY;
				// sh centres the text vertically as half the spare height left after a sample
				// string's measured height in the item's font, and it goes negative when the font
				// is taller than StepY.
				sh = (int)((stepY - gr.MeasureString("рЦЩЙ", Itm[i].Font).Height) / 2.0f);
				// While dragging, rows between the pressed row and the drop row shift one step to
				// open a gap. Dragging row 5 to row 2 draws rows 2-4 one step lower, and dragging
				// row 2 to row 5 draws rows 3-5 one step higher. The pressed row itself is drawn
				// last, at the pointer.
				if (bMoveItem)
					if (downInd != moveInd) {
						if (downInd > moveInd && moveInd <= i && i <= downInd)
							y += stepY;
						if (downInd < moveInd && moveInd >= i && i >= downInd)
							y -= stepY;
					}
				if (bMoveItem && i == downInd)
					continue;
				if (i == actI && !readOnly) {
					gr.FillRectangle(brSel, 0, y, im.Width, stepY);
					gr.DrawRectangle(pnSel, -1, y, im.Width + 1, stepY);
				}
				if (checkMode) {
					gr.FillRectangle(Brushes.White, 2, y + 2, stepY - 4, stepY - 4);
					gr.DrawRectangle(Pens.Black, 2, y + 2, stepY - 4, stepY - 4);
					if (Itm[i].Checked) {
						gr.DrawLine(Pens.Blue, 4, y + 6, (int)(stepY / 3), y + stepY - 5);
						gr.DrawLine(Pens.Blue, (int)(stepY / 3), y + stepY - 5, stepY - 5, y + 4);
					}
					gr.DrawString(Itm[i].Str, Itm[i].Font, Itm[i].brText, stepY, y + sh);
				} else
					gr.DrawString(Itm[i].Str, Itm[i].Font, Itm[i].brText, 0, y + sh);
			}
			if (bMoveItem) {
				sh = (int)((stepY - gr.MeasureString("рЦЩЙ", DownItm.Font).Height) / 2.0f);
				// The dragged copy keeps the pointer's offset within its row: the top of the
				// pressed row plus how far the pointer has moved. For example, with stepY 15,
				// press at 37 and pointer at 60, y is 30+23=53.
				y = pDownY / stepY * stepY + pMoveY - pDownY;
				if (checkMode) {
					gr.FillRectangle(brMove, stepY, y, im.Width, stepY);
					gr.DrawString(DownItm.Str, DownItm.Font, DownItm.brText, stepY, y + sh);
				} else {
					gr.FillRectangle(brMove, 0, y, im.Width, stepY);
					gr.DrawString(DownItm.Str, DownItm.Font, DownItm.brText, 0, y + sh);
				}
			}
			im.Refresh();
		}

		void ResizeIm() {
			// Nothing is done until the control and picture have a size. The picture's height is
			// then one row per item plus one pixel, and with AutoScroll this sets the scroll
			// range.
			if (Width > 0 && im.Width > 0 && im.Height > 0) {
				int h = Itm.Count * stepY + 1;
				im.Height = h;
				// The old bitmap and its Graphics, if any yet, are let go once the new ones are in place.
				Image old = im.Image;
				im.Image = new Bitmap(im.Width, h);
				if (old != null)
					old.Dispose();
				if (gr != null)
					gr.Dispose();
				gr = Graphics.FromImage(im.Image);
			}
		}

		bool bImMouseDown = false;
		/// <summary>
		/// Each path raises MouseDown with bImMouseDown set, so EListBox_MouseDown can tell a press
		/// on the picture from one on the empty area.
		/// </summary>
		private void im_MouseDown(object sender, MouseEventArgs e) {
			if (readOnly) {
				bImMouseDown = true;
				OnMouseDown(e);
				bImMouseDown = false;
				return;
			}
			int ind = e.Y / stepY;
			if (ind < 0 || ind >= Itm.Count) {
				SelectedIndex = -1;
				bImMouseDown = true;
				OnMouseDown(e);
				bImMouseDown = false;
				return;
			}
			// In check mode, a press within the left StepY pixels toggles the check instead of
			// selecting or starting a drag.
			if (checkMode && e.X < stepY) {
				SetCheck(ind, !Itm[ind].Checked);
				bImMouseDown = true;
				OnMouseDown(e);
				bImMouseDown = false;
				return;
			}
			SelectedIndex = ind;
			DownItm = Itm[actI];
			downInd = ind;
			moveInd = downInd;
			pDownY = e.Y;
			bImMouseDown = true;
			OnMouseDown(e);
			bImMouseDown = false;
		}
		private void im_MouseMove(object sender, MouseEventArgs e) {
			OnMouseMove(e);
			pMoveY = e.Y;
			if (pDownY != -1 && moveItems && Math.Abs(pMoveY - pDownY) > 1) {
				bMoveItem = true;
				// Moves of one pixel or less start no drag. The drop row is where the dragged
				// row's middle now lies, clamped to the list. For example, with stepY 15, press at
				// 37 and pointer at 60: (30+23+7)/15=4.
				moveInd = (pDownY / stepY * stepY + pMoveY - pDownY + (int)(stepY / 2)) / stepY;
				if (moveInd < 0)
					moveInd = 0;
				if (moveInd >= Itm.Count)
					moveInd = Itm.Count - 1;
				DrawAll();
			}
		}
		private void im_MouseUp(object sender, MouseEventArgs e) {
			OnMouseUp(e);
			// Itm is rearranged only when the drop row differs from the pressed row, and the
			// selection moves with the item.
			if (bMoveItem) {
				if (downInd != moveInd) {
					Itm.RemoveAt(downInd);
					Itm.Insert(moveInd, DownItm);
					actI = moveInd;
					OnMoveItem(downInd, moveInd);
				}
				DrawAll();
			}
			DownItm = null;
			pDownY = -1;
			if (bMoveItem) {
				bMoveItem = false;
				DrawAll();
			}
			Focus();
		}
		private void im_MouseLeave(object sender, EventArgs e) {
			OnMouseLeave(e);
		}
		private void EListBox_Resize(object sender, EventArgs e) {
			ResizeIm();
			DrawAll();
		}
		private void EListBox_MouseDown(object sender, MouseEventArgs e) {
			// Clears the selection for presses on the empty area below the picture.
			if (!bImMouseDown && !readOnly)
				SelectedIndex = -1;
		}
		private void im_MouseDoubleClick(object sender, MouseEventArgs e) {
			OnMouseDoubleClick(e);
		}
		private void im_DoubleClick(object sender, EventArgs e) {
			OnDoubleClick(e);
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.im = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.im)).BeginInit();
			this.SuspendLayout();
			// 
			// im
			// 
			this.im.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.im.Location = new System.Drawing.Point(0, 0);
			this.im.Name = "im";
			this.im.Size = new System.Drawing.Size(146, 47);
			this.im.TabIndex = 0;
			this.im.TabStop = false;
			this.im.DoubleClick += new System.EventHandler(this.im_DoubleClick);
			this.im.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.im_MouseDoubleClick);
			this.im.MouseDown += new System.Windows.Forms.MouseEventHandler(this.im_MouseDown);
			this.im.MouseLeave += new System.EventHandler(this.im_MouseLeave);
			this.im.MouseMove += new System.Windows.Forms.MouseEventHandler(this.im_MouseMove);
			this.im.MouseUp += new System.Windows.Forms.MouseEventHandler(this.im_MouseUp);
			// 
			// EListBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Controls.Add(this.im);
			this.MinimumSize = new System.Drawing.Size(20, 25);
			this.Name = "EListBox";
			this.Size = new System.Drawing.Size(146, 146);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.EListBox_MouseDown);
			this.Resize += new System.EventHandler(this.EListBox_Resize);
			((System.ComponentModel.ISupportInitialize)(this.im)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
