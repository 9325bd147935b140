/*
 * A Panel version of the label grid that keeps column widths and row heights in FldSize wrappers
 * rather than raw arrays. Setting a width or height, or assigning ColWidth, repositions every
 * label through ReSetPosLbl and resizes the panel.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SelsaLin {
	class EGrid1 : Panel {
		public Label[,] lbl = new Label[3, 3];
		FldSize clW;
		FldSize clH;

		public int W {
			get {
				return clW.Length;
			}
		}
		public int H {
			get {
				return clH.Length;
			}
		}
		public FldSize ColWidth {
			get {
				return clW;
			}
			set {
				// The new FldSize is used as given, and its Length must match the column dimension
				// of lbl for ReSetPosLbl to index it.
				clW = value;
				ReSetPosLbl();
			}
		}
		/// <summary>
		/// Wraps an int array behind an indexer. Setting Length resizes it with Array.Resize, which
		/// keeps the existing values and fills new slots with zero.
		/// </summary>
		public class FldSize {
			int[] val;

			public FldSize(int size) {
				val = new int[size];
			}

			public int this[int ind] {
				get {
					return val[ind];
				}
				set {
					val[ind] = value;
				}
			}
			public int Length {
				get {
					return val.Length;
				}
				set {
					Array.Resize(ref val, value);
				}
			}
		}

		public EGrid1() {
			int width = 3, height = 3;
			this.lbl = new Label[width, height];
			clW = new FldSize(width);
			clH = new FldSize(height);
			BorderStyle = BorderStyle.Fixed3D;
			for (int i = 0; i < width; i++) {
				clW[i] = 30;
				for (int j = 0; j < height; j++) {
					clH[j] = 15;
					lbl[i, j] = new Label();
					lbl[i, j].AutoSize = false;
					lbl[i, j].BorderStyle = BorderStyle.FixedSingle;
					lbl[i, j].Text = "";
					Controls.Add(lbl[i, j]);
				}
			}
			ReSetPosLbl();
		}

		public void SetColWidth(int indCol, int newSize) {
			clW[indCol] = newSize;
			ReSetPosLbl();
		}
		public void SetColWidth(int[] newSize) {
			for (int i = 0; i < clW.Length; i++)
				clW[i] = newSize[i];
			ReSetPosLbl();
		}
		public void SetRowHeight(int indRow, int newSize) {
			clH[indRow] = newSize;
			ReSetPosLbl();
		}
		public void SetRowHeight(int[] newSize) {
			for (int i = 0; i < clH.Length; i++)
				clH[i] = newSize[i];
			ReSetPosLbl();
		}

		void ReSetPosLbl() {
			int x = 3, y = 3;
			for (int i = 0; i < W; i++) {
				y = 3;
				for (int j = 0; j < H; j++) {
					lbl[i, j].Size = new Size(clW[i] + 1, clH[j] + 1);
					lbl[i, j].Location = new Point(x, y);
					y += clH[j];
				}
				x += clW[i];
			}
			// Uses the same layout as EGrid from x=y=3 but with a 6-pixel margin, so three
			// 30-pixel columns end at x=93 and give a panel 99 wide.
			Size = new Size(x + 6, y + 6);
		}
	}
}
