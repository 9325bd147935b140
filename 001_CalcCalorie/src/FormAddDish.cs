/*
 * Runs the dish catalogue dialog in one of two modes chosen by ShowDialog(bool): a read-only
 * selection mode that returns a cloned dish and a mass, and an editing mode for adding, renaming,
 * deleting and moving folders and dishes. The left list (lv1) mirrors the folders of
 * DishStorage.CurrentDb and the right list (lv2) mirrors the dishes of the selected folder, both
 * rebuilt by index from that shared database. Every edit goes through SortAndReFillAndSave, which
 * re-sorts, rebuilds both lists, reselects by name and writes the database to disk. Drag-and-drop
 * moves selected dishes onto a folder in lv1 and saves after a successful move.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SelsaLin;

namespace CalcCalorie
{
    public partial class FormAddDish : Form
    {
        /// <summary>
        /// Mass the caller should use with ReturnDish. It is overwritten only when a mass is
        /// confirmed in selection mode, and otherwise stays 100.
        /// </summary>
        public int mass = 100;

        /// <summary>
        /// bOk is the ShowDialog result. bAdd is true in selection mode and false in editing mode.
        /// </summary>
        bool bOk, bAdd;
        /// <summary>
        /// Set while the lists are rebuilt, so the selection-changed handlers ignore the events
        /// raised by clearing and reselecting items.
        /// </summary>
        bool bRefill;
        /// <summary>
        /// Kept for the form's lifetime, so the search dialog is reused across Ctrl+F presses.
        /// </summary>
        FormFind frmFind = new FormFind();

        public FormAddDish()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Index of the selected folder, or -1. lv1 is single-select, so the first selected index
        /// is the only one. The setter needs an index that is valid in lv1, or -1 to clear the
        /// selection.
        /// </summary>
        private int sInd1
        {
            get
            {
                if (lv1.SelectedIndices.Count <= 0)
                    return -1;
                return lv1.SelectedIndices[0];
            }
            set
            {
                lv1.SelectedIndices.Clear();
                // A folder selection allows adding dishes only in editing mode. Clearing the
                // selection always disables the button.
                if (value != -1)
                {
                    lv1.Focus();
                    lv1.Items[value].Selected = true;
                    btnAddDish.Enabled = !bAdd;
                }
                else
                    btnAddDish.Enabled = false;
            }
        }

        /// <summary>
        /// Index of the first selected dish, or -1. In editing mode lv2 allows several items to be
        /// selected, for dragging.
        /// </summary>
        private int sInd2
        {
            get
            {
                if (lv2.SelectedIndices.Count <= 0)
                    return -1;
                return lv2.SelectedIndices[0];
            }
            set
            {
                lv2.SelectedIndices.Clear();
                if (value != -1)
                {
                    lv2.Focus();
                    lv2.Items[value].Selected = true;
                }
            }
        }

        /// <summary>
        /// Hides Form.ShowDialog. It returns true only if a dish was double-clicked and a valid
        /// mass was entered in selection mode.
        /// </summary>
        public bool ShowDialog(bool bAdd)
        {
            this.bAdd = bAdd;
            bOk = false;
            // Selection mode picks exactly one dish, so multi-select is allowed only when editing.
            lv2.MultiSelect = !bAdd;
            base.ShowDialog();
            return bOk;
        }

        private void FormAddDish_Shown(object sender, EventArgs e)
        {
            // A grey background marks the lists as read-only in selection mode.
            lv1.BackColor = bAdd ? SystemColors.Control : SystemColors.Window;
            lv2.BackColor = bAdd ? SystemColors.Control : SystemColors.Window;

            ReFillTpLb();
            btnAddType.Enabled = !bAdd;
            btnAddDish.Enabled = false;
        }

        /// <summary>
        /// Both this handler and lv_KeyDown open the search on Ctrl+F, so the shortcut works
        /// whether or not a list has focus.
        /// </summary>
        private void FormAddDish_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.F && e.Control)
                btnFind_Click(null, null);
        }

        private void lv_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F && e.Control)
                btnFind_Click(null, null);
        }

        /// <summary>
        /// Item order matches CurrentDb.Items, so a list index is also a database index. Image 0 is
        /// the closed-folder icon.
        /// </summary>
        private void ReFillTpLb()
        {
            lv1.Items.Clear();

            for (int i = 0; i < DishStorage.CurrentDb.Items.Count; i++)
                lv1.Items.Add(DishStorage.CurrentDb.Items[i].Name,0);
        }

        /// <summary>
        /// Shows the selected folder's dishes in database order, with calories per 100 rounded to
        /// one decimal. For example, 52.349 is shown as 52.3.
        /// </summary>
        private void ReFillDishLb()
        {
            lv2.Items.Clear();
            lblCc.Text = "";

            if( sInd1 == -1)
            {
                return;
            }

            List<SelsaLin.DBItem> lbc = DishStorage.CurrentDb.Items[sInd1].Items;

            for (int i = 0; i < lbc.Count; i++)
            {
                ListViewItem lvi = new ListViewItem(lbc[i].Name, 2);
                lvi.SubItems.Add(Math.Round(((Dish)lbc[i]).CaloriesPer100, 1).ToString());
                lv2.Items.Add(lvi);
            }
        }

        /// <summary>
        /// Sorting changes indices, so the selection is restored by name and not by the old index.
        /// For example, after adding "Apple" next to "Banana", Apple becomes index 0 and is found
        /// by its name. An empty string means nothing is reselected.
        /// </summary>
        private void SortAndReFillAndSave(string SelectedType, string SelectedDish)
        {
            btnAddDish.Enabled = false;
            bRefill = true;

            DishStorage.CurrentDb.Items.Sort();

            for (int i = 0; i < DishStorage.CurrentDb.Items.Count; i++)
                DishStorage.CurrentDb.Items[i].Items.Sort();

            ReFillTpLb();


            // Setting sInd1 while bRefill is true raises no refill, so lv2 is rebuilt explicitly
            // afterwards.
            if (SelectedType != "")
            {
                for (int i = 0; i < DishStorage.CurrentDb.Items.Count; i++)
                {
                    if (DishStorage.CurrentDb.Items[i].Name == SelectedType)
                    {
                        sInd1 = i;
                        break;
                    }
                }
            }

            ReFillDishLb();

            if (sInd1 != -1 && SelectedDish !="")
            {
                for (int i = 0; i < DishStorage.CurrentDb.Items[sInd1].Items.Count; i++)
                {
                    if (DishStorage.CurrentDb.Items[sInd1].Items[i].Name == SelectedDish)
                    {
                        sInd2 = i;
                        lblCc.Text = SelectedDish.ToString();

                        break;
                    }
                }
            }

            bRefill = false;

            // The database is saved on every call, so each edit path persists immediately.
            DishStorage.SaveDB(DishStorage.CurrentDb, DishStorage.fPathDB);
        }

        /// <summary>
        /// Validates a folder name for FormEditValue. It returns an empty string when the name is
        /// accepted, or a message otherwise. A trimmed name that matches an existing folder is
        /// rejected unless it equals editString, which lets a rename keep its current name.
        /// </summary>
        private string CheckType(string RetVal)
        {
            string str = RetVal.Trim();

            if (str == "")
            {
                return "Название каталога не может быть пустым";
            }

            for (int i = 0; i < DishStorage.CurrentDb.Items.Count; i++)
                if (DishStorage.CurrentDb.Items[i].Name == str)
                {
                    if (editString != str)
                        return "Каталог с таким именем уже существует";
                }
            return "";
        }


        #region Обработчики пользовательских событий

        /// <summary>
        /// Folder name being renamed, or an empty string when a new folder is added. CheckType
        /// reads it.
        /// </summary>
        string editString;

        private void lv1_SelectedItemChanged(object Sender, EventArgs e)
        {
            if (bRefill)
                return;

            // Deselecting a folder still calls ReFillDishLb, which clears the dish list and the
            // label.
            if (sInd1 == -1)
            {
                btnAddDish.Enabled = false;
                ReFillDishLb();
                return;
            }
            ReFillDishLb();
            if (!bAdd)
                btnAddDish.Enabled = true;
        }

        private void lv1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Folders are renamed only when editing; in selection mode the catalogue is read-only.
            if (bAdd)
                return;
            FormEditValue frm = new FormEditValue();

            // Remembers the dish selected before the rename, so the same dish is reselected after
            // sorting.
            editString = DishStorage.CurrentDb.Items[sInd1].Name;
            if (frm.ShowDialog("Каталог", editString, true, new FormEditValue.CheckRetValDelegate(CheckType)))
            {
                string str = "";

                if (sInd2 != -1)
                    str = DishStorage.CurrentDb.Items[sInd1].Items[sInd2].Name;

                DishStorage.CurrentDb.Items[sInd1].Name = frm.RetVal.Trim();

                SortAndReFillAndSave(DishStorage.CurrentDb.Items[sInd1].Name, str);
            }

            frm.Dispose();
        }

        private void lv2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bRefill)
                return;
            if (sInd2 == -1)
            {
                return;
            }

            // Shows the dish summary from Dish.ToString for the first selected dish.
            lblCc.Text = ((Dish)DishStorage.CurrentDb.Items[sInd1].Items[sInd2]).ToString();
        }

        private void lv2_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (sInd2 == -1)
                return;

            if (bAdd)
            {
                FormEditValue frm = new FormEditValue();
                // DishStorage.CheckMass validates the text before the dialog accepts it, and
                // Convert.ToInt32 then parses the accepted value.
                if (frm.ShowDialog("Масса блюда", "", false, new FormEditValue.CheckRetValDelegate(DishStorage.CheckMass)))
                {
                    bOk = true;
                    mass = Convert.ToInt32(frm.RetVal.Trim());
                    Close();
                }
                frm.Dispose();
            }
            else
                mBtnEditDish_Click(null, null);
        }

        #endregion

        /// <summary>
        /// Returns a Clone of the selected dish and not the stored object. Both sInd1 and sInd2
        /// must be valid, which holds after ShowDialog has returned true.
        /// </summary>
        public Dish ReturnDish
        {
            get { return ((Dish)DishStorage.CurrentDb.Items[sInd1].Items[sInd2]).Clone(); }
        }

        #region Обработчики контекстного меню

        private void mBtnAddType_Click(object sender, System.EventArgs e)
        {
            btnAddType_Click(null, null);
        }

        private void mBtnEditType_Click(object sender, System.EventArgs e)
        {
            lv1_MouseDoubleClick(null, null);
        }

        /// <summary>
        /// The folder context menu is suppressed in selection mode. Its edit and delete entries
        /// appear only when a folder is selected.
        /// </summary>
        private void menuDishType_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (bAdd)
            {
                e.Cancel = true;
                return;
            }

            bool b = sInd1 != -1;
            toolStripSeparator4.Visible = b;
            mBtnEditType.Visible = b;
            mBtnDelType.Visible = b;
        }

        private void mBtnDelType_Click(object sender, System.EventArgs e)
        {
            DialogResult ret = MessageBox.Show("Действительно удалить каталог (все блюда в каталоге будут удалены)", "Удаление", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (ret == DialogResult.Yes)
            {
                DishStorage.CurrentDb.Items.RemoveAt(sInd1);
                SortAndReFillAndSave("", "");
            }

        }

        private void mBtnImport_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// The dish menu needs a folder to add into. Edit and delete appear only when a dish is
        /// selected.
        /// </summary>
        private void menuDish_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (bAdd || sInd1 == -1)
            {
                e.Cancel = true;
                return;
            }
            bool b = sInd2 != -1;
            toolStripSeparator3.Visible = b;
            mBtnEditDish.Visible = b;
            mBtnDelDish.Visible = b;
        }

        private void mBtnAddDish_Click(object sender, System.EventArgs e)
        {
            btnAddDish_Click(null, null);
        }

        private void mBtnEditDish_Click(object sender, System.EventArgs e)
        {

            FormEditDish frm = new FormEditDish();

            // Passes the folder and the dish index to the editor. The stored entry is then
            // replaced with a clone of the result, and the dish is reselected by its possibly
            // changed name.
            if (frm.ShowDialog((DIR)DishStorage.CurrentDb.Items[sInd1], sInd2))
            {
                DishStorage.CurrentDb.Items[sInd1].Items[sInd2] = (SelsaLin.DBItem)frm.ReturnDish.Clone();
                SortAndReFillAndSave(DishStorage.CurrentDb.Items[sInd1].Name, frm.ReturnDish.Name);
            }

            frm.Dispose();

        }

        private void mBtnDelDish_Click(object sender, System.EventArgs e)
        {
            DialogResult ret = MessageBox.Show("Действительно удалить? (восстановить не удасться)", "Удаление", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (ret == DialogResult.Yes)
            {
                // Indices are copied before removal. The folder is reselected by name and no dish
                // is selected afterwards.
                int i = sInd1;
                int j = sInd2;
                DishStorage.CurrentDb.Items[i].Items.RemoveAt(j);
                SortAndReFillAndSave(DishStorage.CurrentDb.Items[i].Name, "");
            }
        }
        #endregion

        #region Обработчики событий кнопок
        private void btnAddDish_Click(object sender, System.EventArgs e)
        {
            FormEditDish frm = new FormEditDish();

            // A new dish is added as a clone of the editor's result, then sorted into place and
            // selected by name.
            if (frm.ShowDialog((DIR)DishStorage.CurrentDb.Items[sInd1]))
            {
                DishStorage.CurrentDb.Items[sInd1].Items.Add((SelsaLin.DBItem)frm.ReturnDish.Clone());
                SortAndReFillAndSave(DishStorage.CurrentDb.Items[sInd1].Name, frm.ReturnDish.Name);
            }

            frm.Dispose();

        }

        private void btnAddType_Click(object sender, System.EventArgs e)
        {
            FormEditValue frm = new FormEditValue();

            editString = "";
            if (frm.ShowDialog("Каталог", "", false, new FormEditValue.CheckRetValDelegate(CheckType)))
            {
                // The new folder gets the database as its parent and takes the trimmed name that
                // CheckType accepted.
                DishStorage.CurrentDb.Items.Add((SelsaLin.DBItem)new DIR( frm.RetVal.Trim(), (SelsaLin.DBItem)DishStorage.CurrentDb));
                SortAndReFillAndSave(frm.RetVal.Trim(), "");
            }
            frm.Dispose();

        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            frmFind.DB = DishStorage.CurrentDb;
            frmFind.ShowDialog();

            // The folder is selected first. That fires lv1's handler, which refills lv2, so the
            // dish index then refers to the new list. TopItem scrolls both items into view.
            if (frmFind.bOk)
            {
                sInd1 = frmFind.ActT;
                sInd2 = frmFind.ActD;
                lv1.TopItem = lv1.Items[sInd1];
                lv2.TopItem = lv2.Items[sInd2];

            }




        }

        #endregion

        private void txbFlt_TextChanged(object sender, EventArgs e)
        {
            ReFillDishLb();
        }
        #region ReorderList
        /// <summary>
        /// Dishes are dragged to another folder only when editing, not in selection mode.
        /// </summary>
        private void lv2_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (!bAdd)
                lv2.DoDragDrop(lv2.SelectedItems, DragDropEffects.Move);
        }

        /// <summary>
        /// Accepts only data whose format is the ListView selected-items collection, which is the
        /// type that lv2_ItemDrag passes to DoDragDrop.
        /// </summary>
        private void lv2_DragEnter(object sender, DragEventArgs e)
        {
            string[] format = e.Data.GetFormats();
            for (int i = 0; i <= format.Length - 1; i++)
            {
                if (format[i].Equals("System.Windows.Forms.ListView+SelectedListViewItemCollection"))
                {
                    e.Effect = DragDropEffects.Move;
                }
            }
        }

        private void lv2_DragDrop(object sender, DragEventArgs e)
        {
        }

        private void lv1_ItemDrag(object sender, ItemDragEventArgs e)
        {
        }

        private void lv1_DragEnter(object sender, DragEventArgs e)
        {
            string[] format = e.Data.GetFormats();
            for (int i = 0; i <= format.Length - 1; i++)
            {
                if (format[i].Equals("System.Windows.Forms.ListView+SelectedListViewItemCollection"))
                {
                    e.Effect = DragDropEffects.Move;
                }
            }
        }

        /// <summary>
        /// DragOverItem is the folder under the cursor, tracked by lv1_DragOver. Its icon is reset
        /// to the closed folder before the target is used.
        /// </summary>
        private void lv1_DragDrop(object sender, DragEventArgs e)
        {
            if (lv2.SelectedItems.Count == 0 || DragOverItem == null)
                return;

            SelsaLin.DBItem dir;
            if (DragOverItem.ImageIndex == 2)
                dir = DishStorage.CurrentDb.Items[DragOverItem.Index].Parent;
            else
            {
                dir = DishStorage.CurrentDb.Items[DragOverItem.Index];
                DragOverItem.ImageIndex = 0;
            }
            SelsaLin.DBItem srsDIR = DishStorage.CurrentDb.Items[sInd1];

            // Folders are compared by FullPath, and a drop onto the source folder is refused.
            if( srsDIR.FullPath == dir.FullPath)
            {
                MessageBox.Show("Нельзя перенести в тот же каталог");
                return;
            }

            string str = "Перенести "+((lv2.SelectedItems.Count>1)? "выделенные блюда" : "выделенное блюдо")+" в каталог '" + dir.Name +"'?";
            DialogResult ret = MessageBox.Show(str, "Перемещение", MessageBoxButtons.YesNo, MessageBoxIcon.Question,MessageBoxDefaultButton.Button1,MessageBoxOptions.RightAlign);
            if (ret != DialogResult.Yes)
                return;

            // The database is saved only if at least one dish was actually moved.
            if (MoveItems(lv2, srsDIR, dir))
            {
                DishStorage.SaveDB(DishStorage.CurrentDb, DishStorage.fPathDB);
            }
        }

        /// <summary>
        /// Collects the selected indices, lets the source DBItem move them with GetActionWithDupl
        /// deciding on name clashes, and gets back the indices it moved. ListViewItem references
        /// are gathered before any are removed, because removing by index would shift the later
        /// indices. It returns true if anything moved.
        /// </summary>
        private static bool MoveItems(ListView srsLv, SelsaLin.DBItem srsDir, SelsaLin.DBItem destDir)
        {
            List<int> ii = new List<int>();
            for (int i = 0; i < srsLv.SelectedItems.Count; i++)
                ii.Add(srsLv.SelectedItems[i].Index);

            List<int> i3 = srsDir.MoveItems(ii, destDir, GetActionWithDupl);
            List<ListViewItem> dl = new List<ListViewItem>();
            for (int i = 0; i < i3.Count; i++)
            {
                dl.Add(srsLv.Items[i3[i]]);
            }
            if (dl.Count > 0)
            {
                destDir.Items.Sort();
                for (int i = 0; i < dl.Count; i++)
                {
                    srsLv.Items.Remove(dl[i]);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Settles a name clash during a move. When the new item's Ext is empty the items are
        /// appended. Otherwise the user is shown both dishes and chooses: No keeps the existing
        /// dish, and Yes replaces it.
        /// </summary>
        static SelsaLin.DBItem.ActionWithDupl GetActionWithDupl(SelsaLin.DBItem oldItem, SelsaLin.DBItem newItem)
        {
            if (newItem.Ext == "")
                return SelsaLin.DBItem.ActionWithDupl.AppendItems;

            Dish so = (Dish)oldItem;
            Dish sn = (Dish)newItem;

            string str = "Блюдо с именем '" + sn.Name + "' уже существует. Заменить это блюдо новым?\r\n";
            str += "СУЩЕСТВУЮЩЕЕ БЛЮДО:\r\n\t'" + so.FPath + "\'\r\n\t[" + so.ToString() + "]\r\n";
            str += "НОВОЕ БЛЮДО:\r\n\t'" + sn.FPath + "\'\r\n\t[" + sn.ToString() + "]";
            DialogResult ret = MessageBox.Show(str, "Перемещение", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            if (ret == DialogResult.No)
                return SelsaLin.DBItem.ActionWithDupl.NotReplase;
            else
                return SelsaLin.DBItem.ActionWithDupl.Replace;
        }
        private void lv2_DragOver(object sender, DragEventArgs e)
        {
        }

        /// <summary>
        /// Highlights the folder under the cursor with the open-folder icon (1) and restores the
        /// previously hovered folder to icon 0 when the cursor leaves it.
        /// </summary>
        private void lv1_DragOver(object sender, DragEventArgs e)
        {
            Point p = lv1.PointToClient(new Point(e.X, e.Y));
            ListViewItem lvi = DragOverItem;
            DragOverItem = lv1.GetItemAt(p.X, p.Y);
            
            if (DragOverItem != null && DragOverItem.ImageIndex != 1)
                DragOverItem.ImageIndex = 1;
            
            if (lvi != null && (DragOverItem == null || DragOverItem.Index != lvi.Index))
                lvi.ImageIndex = 0;
        }
        /// <summary>
        /// Folder item currently under the cursor during a drag, or null when the cursor is over no
        /// item.
        /// </summary>
        ListViewItem DragOverItem;
        #endregion

    }
}
