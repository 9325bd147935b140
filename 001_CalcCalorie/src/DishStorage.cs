/*
 * Saves and loads either a whole item tree or a single dish as a version int followed by the root
 * item's own record. It also converts trees from the old dish type, exports grouped dishes as
 * semicolon-separated text, and offers name and mass checks. Loading passes its result through
 * static fields: LoadDB4 and LoadDish4 store it in CurrentDb and retDish, which LoadDB and
 * LoadDish then return, so loads running at the same time would share them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;

using SelsaLin;



namespace CalcCalorie
{
    class DishStorage
    {
        public static string fPathDB;
        /// <summary>
        /// Set by LoadDB4. When LoadDB finds no file, this field is left unchanged.
        /// </summary>
        public static DIR CurrentDb;



        /// <summary>
        /// Written first by SaveDB and SaveDish. LoadDB and LoadDish accept only 4, so changing
        /// these values needs a matching case in the loaders.
        /// </summary>
        public static readonly int ActVerDb = 4;
        public static readonly int ActVerOneDish = 4;


        /// <summary>
        /// Writes one group per child of dsh: a name row, a column heading row, then one row per
        /// grandchild with absolute calories, protein, fat and carbohydrates (-1 for unknown).
        /// Levels deeper than grandchildren are not expanded.
        /// </summary>
        public static void ExportDishTypeList(string fPathCs, Dish dsh)
        {
            List<string> txt = new List<string>();
            for (int l = 0; l < dsh.Children.Count; l++)
            {
                txt.Add(dsh.Children[l].Name + ";;;;");
                txt.Add("продукты" + ";" + "калории" + ";" + "белки" + ";" + "жиры" + ";" + "углеводы");
                for (int i = 0; i < dsh.Children[l].Children.Count; i++)
                {
                    txt.Add(dsh.Children[l].Children[i].Name + ";" +
                        dsh.Children[l].Children[i].Calories.ToString() + ";" +
                        dsh.Children[l].Children[i].Protein.ToString() + ";" +
                        dsh.Children[l].Children[i].Fat.ToString() + ";" +
                        dsh.Children[l].Children[i].Carbs.ToString());
                }
                // A blank separator row goes between groups, but not after the last one.
                if (l < dsh.Children.Count - 1)
                {
                    txt.Add(";;;;");
                }
            }

            // On .NET Framework, Encoding.Default is the system ANSI code page; the numbers use
            // the current culture's format.
            File.WriteAllLines(fPathCs, txt.ToArray(), Encoding.Default);
        }
        /// <summary>
        /// Looks only at items exactly nesting levels down. For example, nesting 0 compares Dsh
        /// itself, and nesting 2 checks only its grandchildren, not its children.
        /// </summary>
        public static bool DishNameIsExist(Dish Dsh, string CompareName, int nesting)
        {
            if (nesting < 0) throw new Exception("глубина вложенности должна быть неотрицательным числом");

            if (nesting == 0)
                return Dsh.Name == CompareName;

            for (int i = 0; i < Dsh.Children.Count; i++)
            {
                if (DishNameIsExist(Dsh.Children[i], CompareName, nesting - 1)) return true;
            }
            return false;
        }
        /// <summary>
        /// Returns an error message, or an empty string when the trimmed text parses as an int not
        /// below zero; 0 is accepted.
        /// </summary>
        public static string CheckMass(string val)
        {
            int n;
            if (!int.TryParse(val.Trim(), out n))
            {
                return "Масса должна быть целым положительным числом";
            }
            if (n < 0)
            {
                return "Масса должна быть целым положительным числом";
            }
            return "";
        }



        /// <summary>
        /// A missing file gives a new empty root instead of an error.
        /// </summary>
        public static DIR LoadDB(string fPath)
        {
            if (!File.Exists(fPath)) return new DIR("", null);

            EStream st = new EStream(fPath);
            st.OpenLoad();
            try
            {
                int actVer = st.LoadInt();
                switch (actVer)
                {
                    case 4:
                        LoadDB4(st);
                        break;

                    default:
                        throw new Exception("Невозможно загрузить базу данных, так как версия не поддерживается");
                }
            }
            finally
            {
                // Closed also when the version or the data cannot be read.
                st.Close();
            }

            return CurrentDb;
        }
        public static void LoadDB4(EStream st)
        {
            CurrentDb = new DIR(st, null);
        }

        /// <summary>
        /// Writes the version first so that LoadDB can choose a reader.
        /// </summary>
        public static void SaveDB(DIR dir, string fPath)
        {
            EStream st = new EStream(fPath);
            st.OpenSave();
            st.SaveInt(ActVerDb);

            dir.Save(st);

            st.Close();
        }

        private static Dish retDish;
        /// <summary>
        /// Follows the same scheme as LoadDB for a single-dish file, passing its result through
        /// retDish.
        /// </summary>
        public static Dish LoadDish(string fPath)
        {
            if (!File.Exists(fPath)) return new Dish("", null);

            EStream st = new EStream(fPath);
            st.OpenLoad();
            try
            {
                int actVer = st.LoadInt();
                switch (actVer)
                {
                    case 4:
                        LoadDish4(st);
                        break;

                    default:
                        throw new Exception("Невозможно загрузить отдельное блюдо, так как версия не поддерживается");
                }
            }
            finally
            {
                st.Close();
            }

            return retDish;
        }
        public static void LoadDish4(EStream st)
        {
            retDish = new Dish(st, null);
        }

        public static void SaveDish(Dish d, string fPath)
        {
            EStream st = new EStream(fPath);
            st.OpenSave();
            st.SaveInt(ActVerOneDish);

            d.Save(st);

            st.Close();
        }



        /// <summary>
        /// Converts recursively. Composite old dishes get converted children and the old Mass;
        /// simple ones copy the four per-100 values and Mass.
        /// </summary>
        public static Dish ConvertOldDish(DishOLD dOld, DBItem Parent)
        {
            Dish d;
            if (dOld.IsCompl)
            {
                d = new Dish(dOld.Name, Parent);
                List<DBItem> l = new List<DBItem>();
                for (int i = 0; i < dOld.Dishes.Count; i++)
                {
                    l.Add(ConvertOldDish(dOld.Dishes[i], d));
                }
                d.Children = l;
                d.Mass = dOld.Mass;
            }
            else
            {
                d = new Dish(dOld.Name, Parent, dOld.CaloriesPer100, dOld.ProteinsPer100, dOld.FatsPer100, dOld.CarbsPer100, dOld.Mass);
            }
            return d;
        }
        /// <summary>
        /// Only composite old dishes can become directories, and their children become Dish
        /// objects.
        /// </summary>
        static DIR ConvertOldDishToDIR(DishOLD dOld, DBItem Parent)
        {
            if (!dOld.IsCompl)
            {
                throw new Exception("Попытка конвертации простого блюда в каталог");
            }

            DIR d = new DIR(dOld.Name, Parent);
            List<DBItem> l = new List<DBItem>();
            for (int i = 0; i < dOld.Dishes.Count; i++)
            {
                l.Add(ConvertOldDish(dOld.Dishes[i], d));
            }
            d.Items = l;

            return d;
        }
        /// <summary>
        /// The old root's direct children become directories under a new root with an empty name
        /// and no parent, so each of them must be composite or conversion throws.
        /// </summary>
        public static DIR ConvertOldDb(DishOLD oldDb)
        {
            DIR d = new DIR("", null);
            List<DBItem> l = new List<DBItem>();
            for (int i = 0; i < oldDb.Dishes.Count; i++)
            {
                l.Add(ConvertOldDishToDIR(oldDb.Dishes[i], d));
            }
            d.Items = l;
            return d;
        }



        /// <summary>
        /// Picks the item class from an extension, compared case-insensitively through ToUpper, to
        /// match DIR.Ext "" and Dish.Ext "dish"; any other extension returns null.
        /// </summary>
        public static DBItem LoadRec(EStream st, string ext, DBItem Parent)
        {
            switch (ext.ToUpper())
            {
                case "":
                    return new DIR(st, Parent);

                case "DISH":
                    return new Dish(st, Parent);
            }
            return null;
        }
    }
}
