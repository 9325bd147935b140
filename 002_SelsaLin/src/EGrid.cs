/*
 * A user control that lays out a W-by-H matrix of bordered labels, indexed [column, row], with a
 * width per column and a height per row. Every size setter writes into clW or clH and then calls
 * ReSetPosLbl, which recomputes each label's position and the control's own size. Assigning
 * ColWidth or RowHeight with a different length rebuilds the label matrix. Text, colour and
 * boldness are set cell by cell.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace SelsaLin {
  public class EGrid : UserControl {
    Label[,] lbl;
    int[] clW;
    int[] clH;

    private IContainer components = null;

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
    public int[] ColWidth {
      get {
        return clW;
      }
      // When the column count changes, new labels are built for the new count against the current
      // row count and the old ones are disposed. W in the dispose loop still reads the old clW
      // length, which is why clW is replaced only afterwards. The new cells start with empty text.
      set {
        if (clW.Length != value.Length) {
          Controls.Clear();
          Label[,] l = new Label[value.Length, H];
          for (int j = 0; j < value.Length; j++)
            for (int i = 0; i < H; i++) {
              l[j, i] = CreateNewLabel();
              Controls.Add(l[j, i]);
            }
          for (int j = 0; j < W; j++)
            for (int i = 0; i < H; i++)
              lbl[j, i].Dispose();
          lbl = l;
        }
        // The array is kept by reference, so later edits to the caller's array change the widths
        // without a relayout until Refresh is called.
        clW = value;
        ReSetPosLbl();
      }
    }
    public int[] RowHeight {
      get {
        return clH;
      }
      set {
        if (clH.Length != value.Length) {
          Controls.Clear();
          Label[,] l = new Label[W, value.Length];
          for (int j = 0; j < W; j++)
            for (int i = 0; i < value.Length; i++) {
              l[j, i] = CreateNewLabel();
              Controls.Add(l[j, i]);
            }
          for (int j = 0; j < W; j++)
            for (int i = 0; i < H; i++)
              lbl[j, i].Dispose();
          lbl = l;
        }
        clH = value;
        ReSetPosLbl();
      }
    }

    public EGrid() {
      InitializeComponent();
      // Starts as a 3 by 3 grid of 30-pixel columns and 15-pixel rows.
      int width=3, height=3;
      this.lbl = new Label[width, height];
      clW = new int[width];
      clH = new int[height];
      BorderStyle = BorderStyle.Fixed3D;
      for (int i = 0; i < width; i++) {
        clW[i] = 30;
        for (int j = 0; j < height; j++) {
          clH[j] = 15;
          lbl[i, j] = CreateNewLabel();
          Controls.Add(lbl[i, j]);
        }
      }
      ReSetPosLbl();
    }

    Label CreateNewLabel() {
      Label l = new Label();
      l.AutoSize = false;
      l.BorderStyle = BorderStyle.FixedSingle;
      l.Text = "";
      return l;
    }
    public void SetColWidth(int indCol,int newSize) {
      clW[indCol] = newSize;
      ReSetPosLbl();
    }
    /// <summary>
    /// The array needs at least W entries, and only the first W are used.
    /// </summary>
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
    public void SetString(string newString, int i, int j) {
      lbl[i, j].Text = newString;
    }
    public void SetBkColor(Color newColor, int i, int j) {
      lbl[i, j].BackColor = newColor;
    }
    /// <summary>
    /// The font is rebuilt only when the bold state actually changes, keeping its name and size.
    /// </summary>
    public void SetBold(bool bold, int i, int j) {
      if (bold && !lbl[i, j].Font.Bold)
        lbl[i, j].Font = new Font(lbl[i, j].Font.Name, lbl[i, j].Font.Size, FontStyle.Bold);
      if (!bold && lbl[i, j].Font.Bold)
        lbl[i, j].Font = new Font(lbl[i, j].Font.Name, lbl[i, j].Font.Size, FontStyle.Regular);
    }

    /// <summary>
    /// The relayout comes first so that direct edits to the arrays returned by ColWidth and
    /// RowHeight take effect.
    /// </summary>
    public override void Refresh() {
      ReSetPosLbl();
      base.Refresh();
    }

    /// <summary>
    /// Columns start at x=3 and rows at y=3, and each label is one pixel larger than its slot so
    /// neighbouring borders share a line. For example, widths 30,30,30 end at x=93, so the control
    /// becomes 100 wide.
    /// </summary>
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
      Size = new Size(x+7, y+7);
    }

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.SuspendLayout();
      // 
      // EGrid
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "EGrid";
      this.ResumeLayout(false);
    }
  }
}
