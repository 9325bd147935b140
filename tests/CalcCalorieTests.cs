/*
 * Exercises the calorie program through Form1 and the dialogs it opens. A test writes the input
 * files it needs and prepares the handling of the next dialog with Ui.When or with the Enter and
 * Pick helpers. It then triggers the click that opens that dialog and checks labels, list rows,
 * private fields and the files read back through DishStorage. xUnit builds a new instance per
 * test, so the constructor and Dispose delete the catalogue, the old list files and the Save
 * folder around each test, and every form made here is disposed even when an assertion fails.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CalcCalorie;
using SelsaLin;
using Xunit;

namespace Tests
{
    /// <summary>
    /// CalcCalorie's jobs through Form1 and its dialogs as the program joins them. Catalog.db and the
    /// Save folder live beside the tests, as beside the exe.
    /// </summary>
    public class CalcCalorieTests : IDisposable
    {
        static readonly string Dir = Application.StartupPath;
        static readonly string DbPath = Path.Combine(Dir, "Catalog.db");
        static readonly string SaveDir = Path.Combine(Dir, "Save");
        /// <summary>
        /// Holds every Form1 made by Start and the dish editor of the last test, so Dispose frees
        /// them whichever assertion stops the test.
        /// </summary>
        readonly List<Form> forms = new List<Form>();

        public CalcCalorieTests()
        {
            Clean();
            // Assigned before any Form1 is built, so records read through DBItem are made by
            // DishStorage's loader, which picks the record type from the stored extension.
            DBItem.LoadRec = DishStorage.LoadRec;
        }

        public void Dispose()
        {
            foreach (Form f in forms) f.Dispose();
            Clean();
            Ui.Check();
        }

        static void Clean()
        {
            // DishList.dsh is the old-format catalogue that start-up converts, renaming the file
            // to DishList.dshOld; removing both keeps that conversion to the one test that writes
            // the old file.
            foreach (string f in new[] { DbPath, Path.Combine(Dir, "DishList.dsh"), Path.Combine(Dir, "DishList.dshOld") })
                if (File.Exists(f)) File.Delete(f);
            // Deleted recursively because it holds the day files, the old .dshl and the new
            // .DayNote alike.
            if (Directory.Exists(SaveDir)) Directory.Delete(SaveDir, true);
        }

        Form1 Start()
        {
            // The form is not shown: the assertions right after construction already see the Save
            // folder, the toolbar date and the loaded catalogue.
            Form1 frm = new Form1();
            forms.Add(frm);
            return frm;
        }

        /// <summary>Супы: Борщ (50 kcal, Б 2, Ж 3, У unknown); Каши: Гречка (100, 4, 1, 20), Овсянка (90, 3, 2, 15).</summary>
        static void SaveCatalog()
        {
            // The empty-named DIR without a parent is the root; Каши is added first, so in the
            // tests below folder index 0 means Каши and 1 means Супы.
            DIR db = new DIR("", null);
            DIR soups = new DIR("Супы", db), grains = new DIR("Каши", db);
            db.Items.Add(grains);
            db.Items.Add(soups);
            // -1 marks an unknown value; it shows as У=? in the totals and as an empty carb box in
            // the dish editor, as later tests assert.
            soups.Items.Add(new Dish("Борщ", soups, 50, 2, 3, -1));
            grains.Items.Add(new Dish("Гречка", grains, 100, 4, 1, 20));
            grains.Items.Add(new Dish("Овсянка", grains, 90, 3, 2, 15));
            DishStorage.SaveDB(db, DbPath);
        }

        static EListBox Meals(Form1 f)
        {
            // lbRec lists the day's meals, and lbList lists the dishes of the selected meal.
            return Ui.Ctl<EListBox>(f, "lbRec");
        }

        static EListBox Dishes(Form1 f)
        {
            return Ui.Ctl<EListBox>(f, "lbList");
        }

        static string[] Texts(EListBox lb)
        {
            return lb.Itm.Select(i => i.Str).ToArray();
        }

        static Dish Day(Form1 f)
        {
            return (Dish)Ui.Field(f, "day");
        }

        static string Text(Control f, string name)
        {
            return Ui.Ctl<Label>(f, name).Text;
        }

        static void Click(object frm, string handler)
        {
            Ui.Call(frm, handler, null, EventArgs.Empty);
        }

        /// <summary>
        /// Types text into the next value dialog and presses OK. If the dialog refuses it, refused
        /// gets its message and the dialog is cancelled.
        /// </summary>
        static void Enter(string text, Action<string> refused = null, Action<string> offered = null)
        {
            Ui.When<FormEditValue>(f =>
            {
                TextBox txb = Ui.Ctl<TextBox>(f, "txbValue");
                // offered sees the text the dialog opened with, before it is overwritten; the meal
                // test uses this to collect the suggested names.
                if (offered != null) offered(txb.Text);
                txb.Text = text;
                Ui.Ctl<Button>(f, "btnOk").PerformClick();
                // OK closes the dialog only when the check accepts the text; if the dialog is
                // still visible, lblMessage holds the refusal.
                if (f.Visible)
                {
                    if (refused != null) refused(Ui.Ctl<Label>(f, "lblMessage").Text);
                    // Cancel closes without setting the OK flag, so the ShowDialog that opened the
                    // dialog returns false.
                    Ui.Ctl<Button>(f, "btnCancel").PerformClick();
                }
            });
        }

        static string DayFile(DateTime d)
        {
            // For example, 2 January 2020 gives Save/2020_01_02.DayNote; old day files used the
            // same date part with .dshl.
            return Path.Combine(SaveDir, d.ToString("yyyy_MM_dd") + ".DayNote");
        }

        /// <summary>
        /// In the next catalogue dialog picks a dish and tries each mass in turn by double-click;
        /// refused gets the messages of the masses refused.
        /// </summary>
        static void Pick(int folder, int dish, Action<string> refused, params string[] masses)
        {
            Ui.When<FormAddDish>(f =>
            {
                // lv1 holds the folders and lv2 the dishes of the selected folder, so (1, 0) picks
                // Супы/Борщ.
                Ui.Ctl<ListView>(f, "lv1").Items[folder].Selected = true;
                Ui.Ctl<ListView>(f, "lv2").Items[dish].Selected = true;
                foreach (string m in masses)
                {
                    Enter(m, refused);
                    // Each mass has its own Enter before its double-click, so with 'abc' then
                    // '150' the first is refused and cancelled and the second is accepted.
                    Ui.Call(f, "lv2_MouseDoubleClick", null, null);
                }
                // Closes the picker if the accepted mass left it open, so the click that opened it
                // can return.
                if (f.Visible) f.Close();
            });
        }

        [Fact]
        public void StartCreatesSaveFolderAndLoadsCatalogue()
        {
            SaveCatalog();
            Form1 frm = Start();
            Assert.True(Directory.Exists(SaveDir));
            Assert.Equal(DateTime.Today.ToString("dd.MM.yyyy"), Ui.Ctl<ToolStrip>(frm, "toolStrip1").Items["tBtnData"].Text);
            Assert.Equal(new[] { "Каши", "Супы" }, DishStorage.CurrentDb.Items.Select(i => i.Name));
            Dish d = (Dish)DishStorage.CurrentDb.Items[1].Items[0];
            Assert.Equal("Борщ", d.Name);
            Assert.Equal(-1, d.CarbsPer100);
        }

        [Fact]
        public void StartConvertsOldCatalogueAndOldDays()
        {
            // Old nodes take a name and children for folders, or kcal, protein, fat, carbs and
            // mass for dishes, as the checks on the converted values show.
            DishOLD old = new DishOLD("", new List<DishOLD> {
                new DishOLD("Супы", new List<DishOLD> { new DishOLD("Борщ", 50, 2, 3, -1, 100) }) });
            old.Save(Path.Combine(Dir, "DishList.dsh"));
            Directory.CreateDirectory(SaveDir);
            DishOLD oldDay = new DishOLD("", new List<DishOLD> {
                new DishOLD("Завтрак", new List<DishOLD> { new DishOLD("Каша", 100, 3, 2, 15, 250) }) });
            oldDay.Save(Path.Combine(SaveDir, "2020_01_02.dshl"));

            // Start converts both: the catalogue file is renamed to .dshOld, and the .dshl day
            // file is replaced by a .DayNote for the same date.
            Start();
            Assert.False(File.Exists(Path.Combine(Dir, "DishList.dsh")));
            Assert.True(File.Exists(Path.Combine(Dir, "DishList.dshOld")));
            Assert.Equal("Супы", DishStorage.CurrentDb.Items[0].Name);
            Dish borsch = (Dish)DishStorage.CurrentDb.Items[0].Items[0];
            Assert.Equal(new object[] { "Борщ", 50.0, 2.0, 3.0, -1.0 }, new object[] { borsch.Name, borsch.CaloriesPer100, borsch.ProteinPer100, borsch.FatPer100, borsch.CarbsPer100 });

            Assert.False(File.Exists(Path.Combine(SaveDir, "2020_01_02.dshl")));
            Dish day = DishStorage.LoadDish(DayFile(new DateTime(2020, 1, 2)));
            Assert.Equal("Завтрак", day.Children[0].Name);
            Dish porridge = day.Children[0].Children[0];
            // Mass is an int and the per-100 values are doubles; object arrays compare by Equals,
            // so 250 must stay an int and 100.0 a double.
            Assert.Equal(new object[] { "Каша", 250, 100.0, 15.0 }, new object[] { porridge.Name, porridge.Mass, porridge.CaloriesPer100, porridge.CarbsPer100 });
        }

        [Fact]
        public void CalendarLoadsThePickedDay()
        {
            // Three days back is never today, so the day shown at start is empty and Ужин can
            // appear only through the picked date.
            DateTime other = DateTime.Today.AddDays(-3);
            Directory.CreateDirectory(SaveDir);
            Dish d = new Dish("", null);
            d.Children.Add(new Dish("Ужин", d));
            DishStorage.SaveDish(d, DayFile(other));
            Form1 frm = Start();
            Assert.Empty(Texts(Meals(frm)));

            Ui.When<FormCld>(f =>
            {
                MonthCalendar cld = Ui.Ctl<MonthCalendar>(f, "cld");
                cld.SetDate(other);
                Ui.Call(cld, "OnDateSelected", new DateRangeEventArgs(other, other));
            });
            // The callback above sets and selects the earlier date in the calendar dialog that
            // this toolbar click opens.
            Click(frm, "tBtnData_Click");
            Assert.Equal(other.ToString("dd.MM.yyyy"), Ui.Ctl<ToolStrip>(frm, "toolStrip1").Items["tBtnData"].Text);
            Assert.Equal(new[] { "Ужин" }, Texts(Meals(frm)));
        }

        [Fact]
        public void MealsAreAddedWithSuggestedNamesAndAnEmptyNameIsRefused()
        {
            Form1 frm = Start();
            List<string> offered = new List<string>();
            foreach (string name in new[] { "Завтрак", "Обед", "Полдник", "Ужин", "Ужин1", "Ужин2" })
            {
                // Each typed name equals the one offered, so offered records the suggestions in
                // order: four fixed names, then Ужин with 1 and 2 appended.
                Enter(name, null, offered.Add);
                Click(frm, "tBtnAddRec_Click");
            }
            string refused = null;
            // A single space counts as empty: it is refused, and the meal count stays at six.
            Enter(" ", r => refused = r, offered.Add);
            Click(frm, "tBtnAddRec_Click");
            Assert.Equal(new[] { "Завтрак", "Обед", "Полдник", "Ужин", "Ужин1", "Ужин2", "" }, offered);
            Assert.Equal("Название приема пищи не может быть пустым", refused);
            Assert.Equal(6, Texts(Meals(frm)).Length);
            Assert.Equal(5, Meals(frm).SelectedIndex);
            Assert.Equal(6, DishStorage.LoadDish(DayFile(DateTime.Today)).Children.Count);
        }

        [Fact]
        public void MealsAreRenamedDeletedAndReorderedByDragging()
        {
            Form1 frm = Start();
            foreach (string name in new[] { "Завтрак", "Обед", "Ужин" })
            {
                Enter(name);
                Click(frm, "tBtnAddRec_Click");
            }
            Meals(frm).SelectedIndex = 1;
            Enter("Ланч");
            // mBtnEdit_Click renames the selected meal through the value dialog, here Обед to
            // Ланч.
            Click(frm, "mBtnEdit_Click");
            Assert.Equal(new[] { "Завтрак", "Ланч", "Ужин" }, Texts(Meals(frm)));

            // Dragging row 0 onto row 2 moves Завтрак to the end; the day's DishList changes with
            // the list box, so the data is reordered, not only the rows.
            Ui.Drag(Meals(frm), 0, 2);
            Assert.Equal(new[] { "Ланч", "Ужин", "Завтрак" }, Texts(Meals(frm)));
            Assert.Equal(new[] { "Ланч", "Ужин", "Завтрак" }, Day(frm).DishList);

            Meals(frm).SelectedIndex = 1;
            Ui.Answer(DialogResult.Yes);
            Click(frm, "mBtnDel_Click");
            Assert.Equal(new[] { "Ланч", "Завтрак" }, Texts(Meals(frm)));
            Assert.Equal(new[] { "Ланч", "Завтрак" }, DishStorage.LoadDish(DayFile(DateTime.Today)).DishList);
        }

        [Fact]
        public void DishesAreAddedWithAMassChangedDeletedAndReordered()
        {
            SaveCatalog();
            Form1 frm = Start();
            Enter("Обед");
            Click(frm, "tBtnAddRec_Click");
            List<string> refused = new List<string>();
            // (0, 1) is Каши/Овсянка; 'abc' is refused and '150' accepted, and the later picks
            // pass only accepted masses, so refused ends with one message.
            Pick(0, 1, refused.Add, "abc", "150");
            Click(frm, "tBtnAddDish_Click");
            Pick(1, 0, refused.Add, "200");
            Click(frm, "tBtnAddDish_Click");
            Pick(0, 0, refused.Add, "50");
            Click(frm, "tBtnAddDish_Click");
            Assert.Equal(new[] { "Масса должна быть целым положительным числом" }, refused);
            Assert.Equal(new[] { "Овсянка >> 150гр", "Борщ >> 200гр", "Гречка >> 50гр" }, Texts(Dishes(frm)));

            // picking a dish leaves the catalogue as it is: a double-click on a folder renames nothing
            bool renaming = false;
            Ui.When<FormAddDish>(f =>
            {
                Select(Ui.Ctl<ListView>(f, "lv1"), 0);
                var rename = Ui.When<FormEditValue>(v => { renaming = true; v.Close(); });
                Ui.Call(f, "lv1_MouseDoubleClick", null, null);
                rename.Dispose();
                f.Close();
            });
            Click(frm, "tBtnAddDish_Click");
            // A folder double-click here opens no value dialog, while in the catalogue window the
            // same double-click renames the folder, as CatalogueFoldersAreAddedRenamedAndDeleted
            // shows.
            Assert.False(renaming);

            Dishes(frm).SelectedIndex = 0;
            Enter("-5", refused.Add);
            Click(frm, "mBtnEditRecDish_Click");
            // '-5' is refused like 'abc', and ' 120 ' with spaces is accepted, so refused grows to
            // two messages and the mass becomes 120.
            Enter(" 120 ");
            Click(frm, "mBtnEditRecDish_Click");
            Assert.Equal(2, refused.Count);
            Assert.Equal("Овсянка >> 120гр", Texts(Dishes(frm))[0]);

            Ui.Drag(Dishes(frm), 2, 0);
            Assert.Equal(new[] { "Гречка >> 50гр", "Овсянка >> 120гр", "Борщ >> 200гр" }, Texts(Dishes(frm)));
            Dishes(frm).SelectedIndex = 1;
            Ui.Answer(DialogResult.Yes);
            Click(frm, "mBtnDelRecDish_Click");
            Assert.Equal(new[] { "Гречка", "Борщ" }, DishStorage.LoadDish(DayFile(DateTime.Today)).Children[0].DishList);
            // Deleting Овсянка at row 1 leaves Борщ second in the saved meal, with its 200 g
            // intact.
            Assert.Equal(200, DishStorage.LoadDish(DayFile(DateTime.Today)).Children[0].Children[1].Mass);
        }

        [Fact]
        public void TotalsOfDishMealAndDayAndTheDaysTree()
        {
            SaveCatalog();
            Form1 frm = Start();
            Enter("Обед");
            Click(frm, "tBtnAddRec_Click");
            Pick(0, 0, null, "150");
            Click(frm, "tBtnAddDish_Click");
            Pick(1, 0, null, "200");
            Click(frm, "tBtnAddDish_Click");
            Enter("Ужин");
            Click(frm, "tBtnAddRec_Click");
            Pick(0, 0, null, "100");
            Click(frm, "tBtnAddDish_Click");

            // the dish added last is selected: Гречка 100 g
            Assert.Equal("ккал=100    Б=4    Ж=1    У=20", Text(frm, "lblDish"));
            Assert.Equal("100", Text(frm, "lblMassDish"));
            Meals(frm).SelectedIndex = 0;
            // Selecting Обед, then its row 1, makes the dish labels describe Борщ 200 g and the
            // meal labels describe Обед.
            Dishes(frm).SelectedIndex = 1;
            // Борщ 200 g has unknown carbs, so the meal's carbs are unknown too
            Assert.Equal("ккал=100    Б=4    Ж=6    У=?", Text(frm, "lblDish"));
            // with Гречка 150 g: 150 kcal, Б 6, Ж 1.5, У 30
            Assert.Equal("ккал=250    Б=10    Ж=" + 7.5 + "    У=?", Text(frm, "lblRec"));
            // Masses add up in grams: 150 + 200 for Обед, and with Ужин's 100 the day has 450.
            Assert.Equal("350", Text(frm, "lblMassRec"));
            // The day adds Ужин's Гречка 100 g (100 kcal, Б 4, Ж 1) to Обед; 7.5 and 8.5 are
            // concatenated so they print with the current culture's separator, as the labels do.
            Assert.Equal("ккал=350    Б=14    Ж=" + 8.5 + "    У=?", Text(frm, "lblDay"));
            Assert.Equal("450", Text(frm, "lblMassDay"));

            string[] nodes = null;
            Ui.When<FormTree>(f =>
            {
                // Flattens two levels into an outline: each meal node, then its dish nodes
                // prefixed with two spaces.
                nodes = f.treeView1.Nodes.Cast<TreeNode>().SelectMany(n => new[] { n.Text }.Concat(n.Nodes.Cast<TreeNode>().Select(c => "  " + c.Text))).ToArray();
                f.Close();
            });
            Click(frm, "tBtnShowTree_Click");
            Assert.Equal(new[] { "Обед", "  Гречка", "  Борщ", "Ужин", "  Гречка" }, nodes);
        }

        /// <summary>Opens the catalogue as the toolbar does and runs act in it.</summary>
        void Catalogue(Form1 frm, Action<FormAddDish> act)
        {
            Ui.When<FormAddDish>(f =>
            {
                act(f);
                f.Close();
            });
            Click(frm, "tBrnShowDishList_Click");
        }

        static void Select(ListView lv, params int[] rows)
        {
            // Clearing first makes the given rows the whole selection; lv2 can hold several
            // selected rows, which the drag test uses.
            lv.SelectedIndices.Clear();
            foreach (int r in rows) lv.Items[r].Selected = true;
        }

        static string[] Names(DBItem dir)
        {
            return dir.Items.Select(i => i.Name).ToArray();
        }

        [Fact]
        public void CatalogueFoldersAreAddedRenamedAndDeleted()
        {
            SaveCatalog();
            Form1 frm = Start();
            List<string> refused = new List<string>();
            int images = 0;
            Catalogue(frm, f =>
            {
                images = Ui.Ctl<ListView>(f, "lv1").SmallImageList.Images.Count;
                foreach (string name in new[] { " ", "Супы", "Напитки" })
                {
                    Enter(name, refused.Add);
                    // ' ' is refused as empty and Супы as taken; Напитки lands between Каши and
                    // Супы, so the folder list stays in name order.
                    Click(f, "btnAddType_Click");
                }
                Assert.Equal(new[] { "Каши", "Напитки", "Супы" }, Names(DishStorage.CurrentDb));
                Select(Ui.Ctl<ListView>(f, "lv1"), 1);
                Enter("Каши", refused.Add);
                Ui.Call(f, "lv1_MouseDoubleClick", null, null);
                Enter("Соки");
                // The first double-click tries to rename Напитки to the existing Каши and is
                // refused; the second renames it to Соки.
                Ui.Call(f, "lv1_MouseDoubleClick", null, null);
                Select(Ui.Ctl<ListView>(f, "lv1"), 0);
                Ui.Answer(DialogResult.Yes);
                Click(f, "mBtnDelType_Click");
            });
            Assert.Equal(new[] { "Название каталога не может быть пустым", "Каталог с таким именем уже существует", "Каталог с таким именем уже существует" }, refused);
            // Read from the file rather than from CurrentDb, so the check covers what was saved.
            Assert.Equal(new[] { "Соки", "Супы" }, Names(DishStorage.LoadDB(DbPath)));
            Assert.Equal(3, images); // folder, open folder, dish
        }

        [Fact]
        public void CatalogueDishesAreAddedEditedAndDeleted()
        {
            SaveCatalog();
            Form1 frm = Start();
            string clash = null;
            Catalogue(frm, f =>
            {
                Select(Ui.Ctl<ListView>(f, "lv1"), 1); // Супы
                Ui.When<FormEditDish>(e =>
                {
                    Ui.Ctl<TextBox>(e, "txbName").Text = "Борщ";
                    Ui.Ctl<TextBox>(e, "txbB").Text = "2";
                    Ui.Ctl<TextBox>(e, "txbG").Text = "1";
                    Ui.Ctl<TextBox>(e, "txbU").Text = "5";
                    Ui.Ctl<CheckBox>(e, "chbxAutoCalcCc").Checked = true; // 4*2 + 9*1 + 4*5
                    Ui.Answer(DialogResult.OK, t => clash = t);
                    // The first OK is refused because Супы already has a Борщ; the editor stays
                    // open, and the second OK saves the name trimmed to Щи.
                    Ui.Ctl<Button>(e, "btnOk").PerformClick();
                    Ui.Ctl<TextBox>(e, "txbName").Text = " Щи ";
                    Ui.Ctl<Button>(e, "btnOk").PerformClick();
                });
                Click(f, "btnAddDish_Click");
                Assert.Equal(new[] { "Борщ", "Щи" }, Names(DishStorage.CurrentDb.Items[1]));

                Select(Ui.Ctl<ListView>(f, "lv2"), 0);
                Ui.When<FormEditDish>(e =>
                {
                    Ui.Ctl<TextBox>(e, "txbCc").Text = "60";
                    Ui.Ctl<TextBox>(e, "txbU").Text = "7";
                    Ui.Ctl<Button>(e, "btnOk").PerformClick();
                });
                // Editing Борщ: the typed kcal 60 and carbs 7 replace 50 and the unknown -1.
                Click(f, "mBtnEditDish_Click");

                Select(Ui.Ctl<ListView>(f, "lv1"), 0); // Каши
                Select(Ui.Ctl<ListView>(f, "lv2"), 1);
                Ui.Answer(DialogResult.Yes);
                Click(f, "mBtnDelDish_Click");
            });
            Assert.Equal("Блюдо с таким именем уже есть в списке", clash);
            DIR db = DishStorage.LoadDB(DbPath);
            Assert.Equal(new[] { "Гречка" }, Names(db.Items[0]));
            Dish shchi = (Dish)db.Items[1].Items[1];
            // 37 is the automatic kcal at 4 per gram of protein and carbs and 9 per gram of fat: 8
            // + 9 + 20.
            Assert.Equal(new object[] { "Щи", 37.0, 2.0, 1.0, 5.0 }, new object[] { shchi.Name, shchi.CaloriesPer100, shchi.ProteinPer100, shchi.FatPer100, shchi.CarbsPer100 });
            Dish borsch = (Dish)db.Items[1].Items[0];
            Assert.Equal(new object[] { 60.0, 7.0 }, new object[] { borsch.CaloriesPer100, borsch.CarbsPer100 });
        }

        [Fact]
        public void CompoundDishIsBuiltFromCatalogueDishesWithMasses()
        {
            SaveCatalog();
            Form1 frm = Start();
            string[] shown = null;
            Catalogue(frm, f =>
            {
                Select(Ui.Ctl<ListView>(f, "lv1"), 1);
                Ui.When<FormEditDish>(e =>
                {
                    Ui.Ctl<TextBox>(e, "txbName").Text = "Суп с гречкой";
                    // Picks made inside the dish editor fill the compound dish's own list, the
                    // lbList of FormEditDish, not a meal.
                    Pick(0, 0, null, "100"); // Гречка
                    Click(e, "btnAddDish_Click");
                    Pick(1, 0, null, "200"); // Борщ
                    Click(e, "btnAddDish_Click");
                    Pick(0, 1, null, "50"); // Овсянка
                    Click(e, "btnAddDish_Click");
                    ListBox lb = Ui.Ctl<ListBox>(e, "lbList");
                    lb.SelectedIndex = 1;
                    Enter("300");
                    Click(e, "mBtnEditDish_Click");
                    lb.SelectedIndex = 2;
                    Ui.Answer(DialogResult.Yes);
                    Click(e, "mBtnDelDish_Click");
                    // Read while the editor is still open: the total mass first, then kcal,
                    // protein and carbs per 100 g.
                    shown = new[] { "txbMass", "txbCc", "txbB", "txbU" }.Select(n => Ui.Ctl<TextBox>(e, n).Text).ToArray();
                    Ui.Ctl<Button>(e, "btnOk").PerformClick();
                });
                Click(f, "btnAddDish_Click");
            });
            // Гречка 100 g (100 kcal, Б 4) and Борщ 300 g (150 kcal, Б 6): per 100 g 62.5 kcal, Б 2.5, carbs unknown
            Assert.Equal(new[] { "400", 62.5.ToString(), 2.5.ToString(), "" }, shown);
            Dish soup = (Dish)DishStorage.LoadDB(DbPath).Items[1].Items[1];
            Assert.Equal("Суп с гречкой", soup.Name);
            Assert.Equal(new[] { "Гречка", "Борщ" }, soup.DishList);
            Assert.Equal(300, soup.Children[1].Mass);
            // Unknown carbs in a part leave the compound dish's carbs at -1, matching the empty
            // box.
            Assert.Equal(new object[] { 62.5, 2.5, -1.0 }, new object[] { soup.CaloriesPer100, soup.ProteinPer100, soup.CarbsPer100 });
        }

        /// <summary>Drops the dishes selected in lv2 on folder row target of lv1, as the mouse does.</summary>
        static void DropOn(FormAddDish f, int target)
        {
            ListView lv1 = Ui.Ctl<ListView>(f, "lv1");
            // DragOverItem is the private field for the folder row under the pointer; setting it
            // before calling lv1_DragDrop with lv1 as sender replaces real drag events.
            Ui.Set(f, "DragOverItem", lv1.Items[target]);
            Ui.Call(f, "lv1_DragDrop", lv1, null);
        }

        [Fact]
        public void DishesMoveBetweenFoldersByDragAndDropAskingOnANameClash()
        {
            SaveCatalog();
            DIR db = DishStorage.LoadDB(DbPath);
            db.Items[1].Items.Add(new Dish("Гречка", db.Items[1], 77, 1, 1, 1));
            DishStorage.SaveDB(db, DbPath);
            Form1 frm = Start();
            List<string> asked = new List<string>();
            string[] left = null;
            Catalogue(frm, f =>
            {
                ListView lv2 = Ui.Ctl<ListView>(f, "lv2");
                Select(Ui.Ctl<ListView>(f, "lv1"), 0); // Каши: Гречка, Овсянка
                Select(lv2, 0, 1);
                Ui.Answer(DialogResult.OK, asked.Add);
                // Dropping on Каши, the folder the dishes are already in, is refused with a
                // message.
                DropOn(f, 0);
                Ui.Answer(DialogResult.Yes, t => { asked.Add(t); Ui.Answer(DialogResult.No, asked.Add); });
                // After the move question, the clash question for Гречка is answered No, so
                // Овсянка moves and Гречка stays, as left shows.
                DropOn(f, 1); // Гречка is skipped
                left = lv2.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                Select(lv2, 0);
                Ui.Answer(DialogResult.Yes, t => Ui.Answer(DialogResult.Yes));
                // This time the clash is answered Yes, and the 100-kcal Гречка from Каши replaces
                // the 77-kcal one.
                DropOn(f, 1); // and now replaces the other
            });
            Assert.Equal("Нельзя перенести в тот же каталог", asked[0]);
            Assert.Equal("Перенести выделенные блюда в каталог 'Супы'?", asked[1]);
            Assert.StartsWith("Блюдо с именем 'Гречка' уже существует. Заменить это блюдо новым?", asked[2]);
            Assert.Equal(new[] { "Гречка" }, left);
            db = DishStorage.LoadDB(DbPath);
            Assert.Empty(db.Items[0].Items);
            Assert.Equal(new[] { "Борщ", "Гречка", "Овсянка" }, Names(db.Items[1]));
            Assert.Equal(100, ((Dish)db.Items[1].Items[1]).CaloriesPer100);
        }

        [Fact]
        public void FindSelectsTheFolderAndTheDishFromToolbarAndCtrlF()
        {
            SaveCatalog();
            Form1 frm = Start();
            List<string> found = new List<string>();
            Catalogue(frm, f =>
            {
                ListView lv1 = Ui.Ctl<ListView>(f, "lv1"), lv2 = Ui.Ctl<ListView>(f, "lv2");
                foreach (string part in new[] { "ОВС", "щ" })
                {
                    Ui.When<FormFind>(ff =>
                    {
                        // Matching ignores case: 'ОВС' finds Овсянка, and each result reads
                        // 'folder >> dish'.
                        Ui.Ctl<TextBox>(ff, "txb").Text = part;
                        ListBox lb = Ui.Ctl<ListBox>(ff, "lb");
                        found.AddRange(lb.Items.Cast<string>());
                        lb.SelectedIndex = lb.Items.Count - 1;
                        // Return in the result list selects the last match's folder and dish in
                        // the catalogue, as the next found entry checks.
                        Ui.Call(ff, "lb_PreviewKeyDown", lb, new PreviewKeyDownEventArgs(Keys.Return));
                    });
                    // The first search starts from the toolbar and the second from Ctrl+F on the
                    // folder list; both lead to the same find dialog.
                    if (part == "ОВС")
                        Ui.Ctl<ToolStrip>(f, "toolStrip1").Items["tBtnFindDish"].PerformClick();
                    else
                        Ui.Call(lv1, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.F));
                    found.Add(lv1.SelectedItems[0].Text + "/" + lv2.SelectedItems[0].Text);
                }
            });
            Assert.Equal(new[] { "Каши >> Овсянка", "Каши/Овсянка", "Супы >> Борщ", "Супы/Борщ" }, found);
        }

        [Fact]
        public void EveryChangeIsThereAfterARestart()
        {
            SaveCatalog();
            Form1 frm = Start();
            Enter("Обед");
            Click(frm, "tBtnAddRec_Click");
            Pick(0, 1, null, "150");
            Click(frm, "tBtnAddDish_Click");
            Catalogue(frm, f =>
            {
                Select(Ui.Ctl<ListView>(f, "lv1"), 1);
                Enter("Первое");
                Ui.Call(f, "lv1_MouseDoubleClick", null, null);
            });
            // Close is the last step before a new Form1 has to find the meal, its dish and the
            // renamed folder from disk.
            frm.Close();

            frm = Start();
            Assert.Equal(new[] { "Обед" }, Texts(Meals(frm)));
            Meals(frm).SelectedIndex = 0;
            Assert.Equal(new[] { "Овсянка >> 150гр" }, Texts(Dishes(frm)));
            Assert.Equal(new[] { "Каши", "Первое" }, Names(DishStorage.CurrentDb));
        }

        [Fact]
        public void DishValuesAreCheckedAsTypedAndAutomaticKcalFollowsThem()
        {
            DIR dir = new DIR("Супы", null);
            FormEditDish frm = new FormEditDish();
            forms.Add(frm);
            List<string> seen = new List<string>();
            Ui.When<FormEditDish>(e =>
            {
                TextBox cc = Ui.Ctl<TextBox>(e, "txbCc"), b = Ui.Ctl<TextBox>(e, "txbB"), g = Ui.Ctl<TextBox>(e, "txbG");
                foreach (string v in new[] { "abc", "0", "55" })
                {
                    cc.Text = v;
                    // A refused value turns the box LightCoral and keeps the typed text; kcal 0 is
                    // refused as well as plain text.
                    seen.Add(v + (cc.BackColor == System.Drawing.Color.LightCoral ? " refused" : " taken"));
                }
                foreach (string v in new[] { ",5", "5,", "-1", "2", "2,", "2,0", "2,05", "" }) // 2,05 typed; empty keeps it
                {
                    b.Text = v;
                    // ',5', '5,' and '2,' are refused, so a number needs digits on both sides of
                    // the comma; negatives are refused too.
                    seen.Add(v + (b.BackColor == System.Drawing.Color.LightCoral ? " refused" : " taken") + (b.Text == v ? "" : " shown as " + b.Text));
                }
                g.Text = "2";
                Ui.Ctl<CheckBox>(e, "chbxAutoCalcCc").Checked = true;
                seen.Add(cc.Text); // 4 * 2.05 + 9 * 2
                Ui.Ctl<TextBox>(e, "txbName").Text = "Уха";
                Ui.Ctl<Button>(e, "btnOk").PerformClick();
            });
            // typed in the Russian culture, in which the README starts CalcCalorie: ',' is the decimal separator
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ru-RU");
            // ShowDialog(dir) returns true after the accepted OK in the callback, and the culture
            // is restored even if it throws.
            try { Assert.True(frm.ShowDialog(dir)); }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
            Assert.Equal(new[] { "abc refused", "0 refused", "55 taken", ",5 refused", "5, refused", "-1 refused", "2 taken", "2, refused", "2,0 taken", "2,05 taken", " taken", "26,2" }, seen);
            // Fat is the 2 typed, carbs stay -1 because their box was never filled, and protein
            // keeps 2.05.
            Assert.Equal(new object[] { 26.2, 2.05, 2.0, -1.0 }, new object[] { frm.ReturnDish.CaloriesPer100, frm.ReturnDish.ProteinPer100, frm.ReturnDish.FatPer100, frm.ReturnDish.CarbsPer100 });
        }
    }
}
