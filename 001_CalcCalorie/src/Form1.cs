/*
 * Keeps a per-day diary of meals and their dishes. The day is held in memory as the Dish tree
 * `day`: its Children are the meals, and each meal's Children are dishes with a Mass. The
 * constructor sets the storage paths, converts legacy files, loads the current day and then loads
 * the catalog. Handlers edit the tree at the indexes selected in lbRec and lbList. Each change
 * saves the whole day to its date file straight away. The lists and labels are then rebuilt
 * through the chain FillRacLb, FillListLb, FillInfo.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using SelsaLin;

namespace CalcCalorie
{
    public partial class Form1 : Form
    {
        private Dish day = new Dish("", null); //продукты за текущий день
        private FormTree frmTree = new FormTree();
        /// <summary>
        /// The date whose .DayNote file is loaded and saved. It changes only through the calendar
        /// dialog.
        /// </summary>
        private DateTime ActDate = DateTime.Today;
        /// <summary>
        /// Kept as a field so the same calendar form is reused on each click.
        /// </summary>
        FormCld frmCld = new FormCld();
        public Form1()
        {
            InitializeComponent();
            // The paths must be set before the conversion below, because that conversion writes to
            // fPathDB and into the Save folder.
            DishStorage.fPathDB = Application.StartupPath + "\\Catalog.db";
            dPathSave = Application.StartupPath + "\\Save";
            if (!Directory.Exists(dPathSave)) Directory.CreateDirectory(dPathSave);
            // Hands DishStorage.LoadRec to DBItem as a shared static hook. It is set before any
            // loading happens.
            SelsaLin.DBItem.LoadRec = DishStorage.LoadRec;
            //Конвертация старых версий
            if (File.Exists(Application.StartupPath + "\\DishList.dsh"))
            {
                DishOLD olddish = new DishOLD(Application.StartupPath + "\\DishList.dsh", "");
                DIR dr = DishStorage.ConvertOldDb(olddish);
                DishStorage.SaveDB(dr, DishStorage.fPathDB);
                // Renaming the legacy list afterwards stops it from being converted again on the
                // next start.
                File.Move(Application.StartupPath + "\\DishList.dsh", Application.StartupPath + "\\DishList.dshOld");
            }
            // Each legacy day file is converted to a .DayNote file with the same base name, then
            // deleted. For example, a file named X.dshl becomes X.DayNote.
            string[] s = Directory.GetFiles(dPathSave, "*.dshl");
            for (int i = 0; i < s.Length; i++)
            {
                FileInfo fi = new FileInfo(s[i]);
                string name = fi.Name.Replace(".dshl", "");
                DishOLD olddish = new DishOLD(s[i], "");
                Dish d = DishStorage.ConvertOldDish(olddish, null);
                DishStorage.SaveDish(d, dPathSave + "\\" + name + ".DayNote");
                File.Delete(s[i]);
            }
            LoadList(this.ActDate);
            FillRacLb();
            tBtnData.Text = ActDate.ToString("dd.MM.yyyy");
            // The catalog is loaded last, so it reflects any Catalog.db just written by the
            // conversion above.
            DishStorage.CurrentDb = DishStorage.LoadDB(DishStorage.fPathDB);
        }
        /// <summary>
        /// Rebuilds the meal list from the model, then cascades into the dish list and the info
        /// labels. Call it after any change to the set of meals.
        /// </summary>
        private void FillRacLb()
        {
            lbRec.Clear();
            for (int i = 0; i < day.Items.Count; i++) lbRec.Add(day.Items[i].Name);
            FillListLb(false);
        }
        /// <summary>
        /// Refills lbList with lines of the form "name &gt;&gt; mass гр" for the selected meal. If
        /// no meal is selected, it leaves the list empty and only refreshes the labels. With
        /// bSaveSelect, the previous dish index is restored only while it is still in range: a
        /// saved index of 3 is dropped when the meal now has 3 dishes.
        /// </summary>
        private void FillListLb(bool bSaveSelect)
        {
            int savIndx = lbList.SelectedIndex;
            lbList.Clear();
            int indRec = lbRec.SelectedIndex;
            if (indRec == -1)
            {
                FillInfo();
                return;
            }
            for (int i = 0; i < day.Children[indRec].Children.Count; i++) lbList.Add(day.Children[indRec].Children[i].Name + " >> " + day.Children[indRec].Children[i].Mass.ToString() + "гр");
            if (bSaveSelect && (savIndx < day.Children[indRec].Children.Count)) lbList.SelectedIndex = savIndx;
            FillInfo();
        }
        /// <summary>
        /// Fills the day, meal and dish label pairs. A pair is cleared when its level is empty or
        /// unselected.
        /// </summary>
        private void FillInfo()
        {
            if (day.Children.Count > 0)
            {
                lblDay.Text = day.ToString(2);
                lblMassDay.Text = day.GetTotalMass(2).ToString();
            }
            else
            {
                lblDay.Text = "";
                lblMassDay.Text = "";
            }
            int indRec = lbRec.SelectedIndex;
            int indDish = lbList.SelectedIndex;
            if (indRec != -1)
            {
                lblRec.Text = day.Children[indRec].ToString(1);
                lblMassRec.Text = day.Children[indRec].GetTotalMass(1).ToString();
            }
            else
            {
                lblRec.Text = "";
                lblMassRec.Text = "";
            }
            // A dish can be selected only while a meal is selected, because FillListLb fills
            // lbList only in that case. This is why indRec is safe to use here.
            if (indDish != -1)
            {
                lblDish.Text = day.Children[indRec].Children[indDish].ToString();
                lblMassDish.Text = day.Children[indRec].Children[indDish].Mass.ToString();
            }
            else
            {
                lblDish.Text = "";
                lblMassDish.Text = "";
            }
        }
        private void lbRec_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            int indx = lbRec.SelectedIndex;
            // Double-click does nothing on empty space. Otherwise it behaves like the context
            // menu's edit item.
            if (indx == -1) return;
            mBtnEdit_Click(null, null);
        }
        private void lbList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            int indx = lbList.SelectedIndex;
            if (indx == -1) return;
            mBtnEditRecDish_Click(null, null);
        }

        private void lbRec_SelectedItemChanged(object Sender)
        {
            // Adding a dish needs a target meal, so the button follows the meal selection.
            btnAddDish.Enabled = (lbRec.SelectedIndex != -1);
            FillListLb(false);
        }
        private void lbList_SelectedItemChanged(object Sender)
        {
            FillInfo();
        }
        /// <summary>
        /// Folder under the startup directory, created in the constructor. It holds one .DayNote
        /// file per date.
        /// </summary>
        string dPathSave;
        /// <summary>
        /// Suggests the next meal name from the last meal's name, compared case-insensitively. An
        /// empty day suggests "Завтрак". After "Обед" it suggests "Полдник". After "Ужин2" or any
        /// unknown name it suggests "", which CheckNameRec rejects unless the user types a name.
        /// </summary>
        private void tBtnAddRec_Click(object sender, EventArgs e)
        {
            FormEditValue frm = new FormEditValue();
            string s = "Завтрак";
            if (day.Children.Count > 0)
            {
                switch (day.Children[day.Children.Count - 1].Name.ToUpper())
                {
                    case "ЗАВТРАК":
                        s = "Обед";
                        break;
                    case "ОБЕД":
                        s = "Полдник";
                        break;
                    case "ПОЛДНИК":
                        s = "Ужин";
                        break;
                    case "УЖИН":
                        s = "Ужин1";
                        break;
                    case "УЖИН1":
                        s = "Ужин2";
                        break;
                    default:
                        s = "";
                        break;
                }
            }
            if (frm.ShowDialog("Прием пищи", s, true, new FormEditValue.CheckRetValDelegate(this.CheckNameRec)))
            {
                day.Items.Add(new Dish(frm.RetVal, day));
                FillRacLb();
                SaveList(ActDate);
                lbRec.SelectedIndex = day.Children.Count - 1;
            }
            frm.Dispose();
        }

        /// <summary>
        /// Validator for FormEditValue. An empty string means the value is accepted; any other
        /// string is the error text. Names that are only whitespace are rejected.
        /// </summary>
        private string CheckNameRec(string val)
        {
            if (val.Trim() == "") return "Название приема пищи не может быть пустым";
            return "";
        }

        /// <summary>
        /// Appends the Clone() of the chosen dish, not ReturnDish itself, to the selected meal. It
        /// then sets the Mass entered in the dialog on that new last item and selects it.
        /// </summary>
        private void tBtnAddDish_Click(object sender, EventArgs e)
        {
            FormAddDish frm = new FormAddDish();
            int indx = lbRec.SelectedIndex;
            if (indx == -1) return;
            if (frm.ShowDialog(true))
            {
                day.Children[indx].Children.Add(frm.ReturnDish.Clone());
                day.Children[indx].Children[day.Children[indx].Children.Count - 1].Mass = frm.mass;
                FillListLb(false);
                SaveList(ActDate);
                lbList.SelectedIndex = day.Children[indx].Children.Count - 1;
            }
            frm.Dispose();
        }

        /// <summary>
        /// Opens the dish dialog in browse mode. Nothing is added to the day.
        /// </summary>
        private void tBrnShowDishList_Click(object sender, EventArgs e)
        {
            FormAddDish frm = new FormAddDish();
            frm.ShowDialog(false);
            frm.Dispose();
        }

        private void tBtnShowTree_Click(object sender, EventArgs e)
        {
            // The tree form is shared between showings, so its tree is refilled from the current
            // day before every showing.
            day.FillTree(frmTree.treeView1);
            frmTree.ShowDialog();
        }

        private void tBtnData_Click(object sender, EventArgs e)
        {
            if (frmCld.ShowDialog(ActDate, Cursor.Position.Y, this.Left))
            {
                // Only the date part is compared, so picking the same day again does not reload.
                // Nothing needs saving before switching, because every edit has already been
                // saved.
                if (ActDate.Date != frmCld.SelectedDate.Date)
                {
                    ActDate = frmCld.SelectedDate;
                    LoadList(this.ActDate);
                    FillRacLb();
                    tBtnData.Text = ActDate.ToString("dd.MM.yyyy");
                }
            }
        }

        /// <summary>
        /// Both a meal and a dish must be selected. The menu Opening handler and the double-click
        /// guard ensure this. The Int32 conversion relies on DishStorage.CheckMass having accepted
        /// the text.
        /// </summary>
        private void mBtnEditRecDish_Click(object sender, EventArgs e)
        {
            FormEditValue frm = new FormEditValue();
            Dish ddish = day.Children[lbRec.SelectedIndex].Children[lbList.SelectedIndex];
            if (frm.ShowDialog("Масса блюда", ddish.Mass.ToString(), true, new FormEditValue.CheckRetValDelegate(DishStorage.CheckMass)))
            {
                ddish.Mass = Convert.ToInt32(frm.RetVal.Trim());
                FillListLb(true);
                SaveList(ActDate);
            }
            frm.Dispose();
        }

        private void mBtnEdit_Click(object sender, EventArgs e)
        {
            FormEditValue frm = new FormEditValue();
            if (frm.ShowDialog("Прием пищи", day.Children[lbRec.SelectedIndex].Name, true, new FormEditValue.CheckRetValDelegate(this.CheckNameRec)))
            {
                day.Children[lbRec.SelectedIndex].Name = frm.RetVal.Trim();
                lbRec.Itm[lbRec.SelectedIndex].Str = "";
                lbRec.Itm[lbRec.SelectedIndex].Str = frm.RetVal.Trim();
                FillRacLb();
                SaveList(ActDate);
            }
            frm.Dispose();

        }

        /// <summary>
        /// Cancels the dish menu when no meal is selected, so its handlers can index day.Children
        /// safely. Edit and delete also need a selected dish.
        /// </summary>
        private void menuRecDish_Opening(object sender, CancelEventArgs e)
        {
            if (lbRec.SelectedIndex == -1)
            {
                e.Cancel = true;
                return;
            }
            mBtnEditRecDish.Enabled = (lbList.SelectedIndex != -1);
            mBtnDelRecDish.Enabled = (lbList.SelectedIndex != -1);
        }

        private void MenuRec_Opening(object sender, CancelEventArgs e)
        {
            mBtnEdit.Enabled = (lbRec.SelectedIndex != -1);
            mBtnDel.Enabled = (lbRec.SelectedIndex != -1);
        }

        private void mBtnDel_Click(object sender, EventArgs e)
        {
            // The index is read before the confirmation box and used after it.
            int indRec = lbRec.SelectedIndex;
            if (MessageBox.Show("Действительно удалить?", "Удаление", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                day.Children.RemoveAt(indRec);
                SaveList(ActDate);
                FillRacLb();
            }
        }

        private void mBtnDelRecDish_Click(object sender, EventArgs e)
        {
            int indRec = lbRec.SelectedIndex;
            int indDish = lbList.SelectedIndex;
            if (MessageBox.Show("Действительно удалить?", "Удаление", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                day.Children[indRec].Children.RemoveAt(indDish);
                SaveList(ActDate);
                FillListLb(false);
            }
        }


        private void mBtnAddRec_Click(object sender, EventArgs e)
        {
            tBtnAddRec_Click(null, null);
        }

        private void mBtnAddRecDish_Click(object sender, EventArgs e)
        {
            tBtnAddDish_Click(null, null);
        }

        /// <summary>
        /// The file name is the date formatted as year_month_day with zero padding, inside
        /// dPathSave. SaveList builds the same name.
        /// </summary>
        private void LoadList(DateTime dt)
        {
            day = DishStorage.LoadDish(dPathSave + "\\" + dt.ToString("yyyy_MM_dd") + ".DayNote");
        }
        private void SaveList(DateTime dt)
        {
            string fName = dPathSave + "\\" + dt.ToString("yyyy_MM_dd") + ".DayNote";
            DishStorage.SaveDish(day, fName);
        }

        /// <summary>
        /// Mirrors the list box reorder in the model by removing and then inserting. With [A,B,C],
        /// oldInd 0 and newInd 2: removing gives [B,C], and inserting at 2 gives [B,C,A]. The day
        /// is then saved.
        /// </summary>
        private void lbRec_MoveItem(object Sender, int oldInd, int newInd)
        {
            Dish d = day.Children[oldInd];
            day.Children.RemoveAt(oldInd);
            day.Children.Insert(newInd, d);
            SaveList(ActDate);
        }

        /// <summary>
        /// Same reorder as for meals, applied to the dishes of the selected meal.
        /// </summary>
        private void lbList_MoveItem(object Sender, int oldInd, int newInd)
        {
            Dish d = day.Children[lbRec.SelectedIndex].Children[oldInd];
            day.Children[lbRec.SelectedIndex].Children.RemoveAt(oldInd);
            day.Children[lbRec.SelectedIndex].Children.Insert(newInd, d);
            SaveList(ActDate);
        }
    }
}
