/*
 * A window holding one tree view that fills the whole client area; the field is public, so nodes
 * are added from outside before the window is shown.
 */
using System.Windows.Forms;

namespace CalcCalorie
{
    /// <summary>
    /// Показывает дерево блюд дня, которое заполняет Form1
    /// </summary>
    public class FormTree : Form
    {
        public TreeView treeView1;

        public FormTree()
        {
            this.treeView1 = new TreeView();
            this.treeView1.Dock = DockStyle.Fill;
            this.Controls.Add(this.treeView1);
            this.ClientSize = new System.Drawing.Size(300, 400);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Блюда за день";
        }
    }
}
