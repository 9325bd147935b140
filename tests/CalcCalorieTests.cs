using System;
using System.IO;
using System.Windows.Forms;
using CalcCalorie;
using Xunit;

namespace Tests
{
    public class CalcCalorieTests : IDisposable
    {
        static readonly string Dir = Application.StartupPath;
        static readonly string DbPath = Path.Combine(Dir, "Catalog.db");
        static readonly string SaveDir = Path.Combine(Dir, "Save");

        public CalcCalorieTests()
        {
            Dispose();
        }

        public void Dispose()
        {
            foreach (string f in new[] { DbPath, Path.Combine(Dir, "DishList.dsh"), Path.Combine(Dir, "DishList.dshOld") })
                if (File.Exists(f)) File.Delete(f);
            if (Directory.Exists(SaveDir)) Directory.Delete(SaveDir, true);
        }

        static DIR Catalog()
        {
            DIR db = new DIR("", null);
            DIR soups = new DIR("Супы", db);
            db.Items.Add(soups);
            soups.Items.Add(new Dish("Борщ", soups, 50, 2, 3, -1));
            return db;
        }

        [Fact]
        public void StartCreatesSaveFolderAndLoadsCatalogue()
        {
            SelsaLin.DBItem.LoadRec = DishStorage.LoadRec;
            DishStorage.SaveDB(Catalog(), DbPath);
            using (Form1 frm = new Form1())
            {
                Assert.True(Directory.Exists(SaveDir));
                Assert.Equal(DateTime.Today.ToString("dd.MM.yyyy"), Ui.Ctl<ToolStrip>(frm, "toolStrip1").Items["tBtnData"].Text);
                Assert.Equal("Супы", DishStorage.CurrentDb.Items[0].Name);
                Dish d = (Dish)DishStorage.CurrentDb.Items[0].Items[0];
                Assert.Equal("Борщ", d.Name);
                Assert.Equal(-1, d.CarbsPer100);
            }
        }
    }
}
