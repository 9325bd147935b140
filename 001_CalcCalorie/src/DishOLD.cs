/*
 * Models a food item whose calories, proteins, fats and carbohydrates are kept per 100 units of
 * mass. An item with child items is treated as composite and rebuilds its per-100 values from the
 * children on every read. The amount properties scale those per-100 values by the item's own Mass,
 * and -1 marks a protein, fat or carbohydrate value as unknown, passing upward through composites.
 * The GetTotal methods and ToString(int) instead sum children down to a chosen depth. Items are
 * written and read as recursive trees through an EStream, with a leading version number choosing
 * the layout, and FillTree mirrors the tree into a WinForms TreeView.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelsaLin;
using System.IO;
using System.Windows.Forms;

namespace CalcCalorie
{
    public class DishOLD : IComparable<DishOLD>
    {
        /// <summary>
        /// Deep copy: each child is copied with its own Clone, so composite children are copied
        /// recursively and the new list shares no items with Dishes.
        /// </summary>
        public List<DishOLD> CloneDishList()
        {
            List<DishOLD> l = new List<DishOLD>();
            for (int i = 0; i < Dishes.Count; i++)
            {
                l.Add(Dishes[i].Clone());
            }
            return l;
        }



        /// <summary>
        /// Composite state depends only on having children. Adding the first child switches the
        /// per-100 getters to computed mode and makes their setters throw.
        /// </summary>
        public bool IsCompl { get { return Dishes.Count > 0; } }
        /// <summary>
        /// Stored calories per 100 for a simple item; for a composite it is overwritten with the
        /// computed value on each read of CaloriesPer100.
        /// </summary>
        private double cc100;

        /// <summary>
        /// Amount for this item's Mass, e.g. 8 per 100 with Mass 150 gives 12. The value -1 passes
        /// through, so unknown stays unknown. The setter converts back to per-100 using the current
        /// Mass, so Mass must be set first, and on a composite it throws through the ProteinsPer100
        /// setter.
        /// </summary>
        public double Proteins
        {
            get
            {
                if (ProteinsPer100 == -1) return -1;
                else return ProteinsPer100 / 100 * Mass;
            }
            set { ProteinsPer100 = value * 100 / Mass; }
        }
        /// <summary>
        /// Same scaling, -1 rule and setter order as Proteins, applied to FatsPer100.
        /// </summary>
        public double Fats
        {
            get
            {
                if (FatsPer100 == -1) return -1;
                else return FatsPer100 / 100 * Mass;
            }
            set { FatsPer100 = value * 100 / Mass; }
        }
        /// <summary>
        /// Same scaling, -1 rule and setter order as Proteins, applied to CarbsPer100.
        /// </summary>
        public double Carbs
        {
            get
            {
                if (CarbsPer100 == -1) return -1;
                else return CarbsPer100 / 100 * Mass;
            }
            set { CarbsPer100 = value * 100 / Mass; }
        }
        /// <summary>
        /// Unlike the other three nutrients there is no -1 check, so the stored value is always
        /// scaled by Mass.
        /// </summary>
        public double Calories
        {
            get { return CaloriesPer100 / 100 * Mass; }
            set { CaloriesPer100 = value * 100 / Mass; }
        }
        public string Name = "";
        /// <summary>
        /// -1 is the starting value, so an item built from a name alone has unknown proteins, fats
        /// and carbohydrates and zero calories until they are set.
        /// </summary>
        private double b100 = -1, g100 = -1, u100 = -1;
        /// <summary>
        /// Defaults to 100, so a fresh item's amounts equal its per-100 values.
        /// </summary>
        public int Mass = 100;
        /// <summary>
        /// For a composite, the children's amounts are summed and divided by the children's total
        /// mass on every read. Example: a child of 200 at 10 per 100 gives 20 and a child of 100 at
        /// 4 per 100 gives 4, so 24 over 300 is 8 per 100. The composite's own Mass is used only
        /// later, in Proteins. Any child at -1 stops the loop and also leaves -1 in the cached
        /// field.
        /// </summary>
        public double ProteinsPer100
        {
            get
            {
                if (IsCompl)
                {
                    b100 = 0;
                    int m = 0;
                    for (int i = 0; i < Dishes.Count; i++)
                    {
                        if (Dishes[i].ProteinsPer100 == -1) { b100 = -1; return -1; }
                        m += Dishes[i].Mass;
                        b100 += Dishes[i].Proteins;
                    }
                    b100 = b100 * 100 / m;
                }
                return b100;
            }
            set
            {
                if (IsCompl) throw new Exception("Попытка присвоения комплексному блюду");
                b100 = value;
            }

        }
        /// <summary>
        /// Same weighted computation and -1 rule as ProteinsPer100, applied to fats.
        /// </summary>
        public double FatsPer100
        {
            get
            {
                if (IsCompl)
                {
                    g100 = 0;
                    int m = 0;
                    for (int i = 0; i < Dishes.Count; i++)
                    {
                        if (Dishes[i].FatsPer100 == -1) { g100 = -1; return -1; }
                        m += Dishes[i].Mass;
                        g100 += Dishes[i].Fats;
                    }
                    g100 = g100 * 100 / m;
                }
                return g100;
            }
            set
            {
                if (IsCompl) throw new Exception("Попытка присвоения комплексному блюду");
                g100 = value;
            }
        }
        /// <summary>
        /// Same weighted computation and -1 rule as ProteinsPer100, applied to carbohydrates.
        /// </summary>
        public double CarbsPer100
        {
            get
            {
                if (IsCompl)
                {
                    u100 = 0;
                    int m = 0;
                    for (int i = 0; i < Dishes.Count; i++)
                    {
                        if (Dishes[i].CarbsPer100 == -1) { u100 = -1; return -1; }
                        m += Dishes[i].Mass;
                        u100 += Dishes[i].Carbs;
                    }
                    u100 = u100 * 100 / m;
                }
                return u100;
            }
            set
            {
                if (IsCompl) throw new Exception("Попытка присвоения комплексному блюду");
                u100 = value;
            }
        }
        /// <summary>
        /// Weighted by child mass like the other per-100 values, but the children are summed
        /// without any -1 check.
        /// </summary>
        public double CaloriesPer100
        {
            get
            {
                if (IsCompl)
                {
                    cc100 = 0; int m = 0;
                    for (int i = 0; i < Dishes.Count; i++) { cc100 += Dishes[i].Calories; m += Dishes[i].Mass; }
                    cc100 = cc100 * 100 / m;
                }
                return cc100;
            }
            set
            {
                if (IsCompl) throw new Exception("Попытка присвоения комплексному блюду");
                cc100 = value;
            }
        }
        public List<DishOLD> Dishes = new List<DishOLD>();
        /// <summary>
        /// Names of direct children in list order; deeper children are not included.
        /// </summary>
        public string[] DishList
        {
            get
            {
                string[] ss = new string[Dishes.Count];
                for (int i = 0; i < Dishes.Count; i++)
                    ss[i] = Dishes[i].Name;
                return ss;
            }
        }

        /// <summary>
        /// Format version used by Save. The value 2 selects Save2, whose layout stores Mass right
        /// after the name.
        /// </summary>
        int ActVer = 2;


        public DishOLD(string Name)
        {
            this.Name = Name;
        }

        /// <summary>
        /// Fills the item from the file at fPath. If the file does not exist, Load returns early
        /// and the item keeps an empty name, no children and default values.
        /// </summary>
        public DishOLD(string fPath, string dishName)
        {
            Load(fPath);
        }

        /// <summary>
        /// The given list is stored as is and not copied, so later changes to it change this item's
        /// children and its composite state.
        /// </summary>
        public DishOLD(string Name, List<DishOLD> dishList)
        {
            this.Name = Name;
            this.Dishes = dishList;
        }
        public DishOLD(string Name, List<DishOLD> dishList, int Mass)
        {
            this.Name = Name;
            this.Dishes = dishList;
            this.Mass = Mass;
        }

        /// <summary>
        /// Simple item whose per-100 values are written straight to the fields, bypassing the
        /// setters; Mass is fixed at 100.
        /// </summary>
        public DishOLD(string Name, double Cc100, double B100, double G100, double U100)
        {
            this.Name = Name;
            Mass = 100;

            this.b100 = B100;
            this.g100 = G100;
            this.u100 = U100;
            this.cc100 = Cc100;
        }
        public DishOLD(string Name, double Cc100, double B100, double G100, double U100, int Mass)
        {
            this.Name = Name;

            this.b100 = B100;
            this.g100 = G100;
            this.u100 = U100;
            this.cc100 = Cc100;
            this.Mass = Mass;
        }

        /// <summary>
        /// Simple items copy the raw stored fields rather than the properties, so -1 markers are
        /// kept.
        /// </summary>
        public DishOLD Clone()
        {
            if (IsCompl) return new DishOLD(Name, CloneDishList(), Mass);
            return new DishOLD(Name, cc100, b100, g100, u100, Mass);

        }
        /// <summary>
        /// Only the top item gets newMass and cloned children keep their masses. A composite's
        /// per-100 values therefore stay the same while its amounts scale by newMass.
        /// </summary>
        public DishOLD Clone(int newMass)
        {
            if (IsCompl) return new DishOLD(Name, CloneDishList(), newMass);
            return new DishOLD(Name, cc100, b100, g100, u100, newMass);

        }

        /// <summary>
        /// Orders by name only, using string comparison; items with equal names compare as equal.
        /// </summary>
        public int CompareTo(DishOLD d)
        {
            return Name.CompareTo(d.Name);
        }

        /// <summary>
        /// Values are rounded to one decimal and an unknown -1 nutrient is shown as "?". Calories
        /// is printed without that check.
        /// </summary>
        public override string ToString()
        {
            return
                "ккал=" + Math.Round(this.Calories, 1).ToString() +
                "    Б=" + ((Proteins == -1) ? "?" : Math.Round(this.Proteins, 1).ToString()) +
                "    Ж=" + ((Fats == -1) ? "?" : Math.Round(this.Fats, 1).ToString()) +
                "    У=" + ((Carbs == -1) ? "?" : Math.Round(this.Carbs, 1).ToString());
        }
        /// <summary>
        /// With nesting of 1 or more, a composite reports the sums from the GetTotal methods at
        /// that depth instead of its own Mass-scaled amounts. A simple item, or nesting below 1,
        /// falls back to ToString().
        /// </summary>
        public string ToString(int nesting)//анализ уровня вложенности
        {
            if (nesting < 1) return this.ToString();
            else if (IsCompl)
            {
                double b = GetTotalB(nesting),
                    g = GetTotalG(nesting), u = GetTotalU(nesting);
                return "ккал=" + Math.Round(GetTotalCc(nesting), 1).ToString() +
                    "    Б=" + ((b == -1) ? "?" : Math.Round(b, 1).ToString()) +
                    "    Ж=" + ((g == -1) ? "?" : Math.Round(g, 1).ToString()) +
                    "    У=" + ((u == -1) ? "?" : Math.Round(u, 1).ToString());
            }
            else return (this.ToString());
        }


        /// <summary>
        /// Depth 0 gives this item's Mass, and each higher depth replaces the item with the sum
        /// over its children one level down. Example: a composite whose children weigh 200 and 100
        /// gives 300 at nesting 1, whatever its own Mass.
        /// </summary>
        public int GetTotalMass(int nesting)
        {
            if (nesting < 1) return Mass;
            else
            {
                int mass = 0;
                for (int i = 0; i < Dishes.Count; i++) mass += Dishes[i].GetTotalMass(nesting - 1);
                return mass;
            }

        }

        /// <summary>
        /// Same recursion as GetTotalMass over Calories; at depth 0 each item contributes its
        /// Mass-scaled calories.
        /// </summary>
        public double GetTotalCc(int nesting)
        {
            if (nesting < 1) return Calories;
            else
            {
                double cc = 0;
                for (int i = 0; i < Dishes.Count; i++) cc += Dishes[i].GetTotalCc(nesting - 1);
                return cc;
            }
        }

        /// <summary>
        /// Same recursion over Proteins. It returns -1 as soon as any child result is -1, so a
        /// partial sum is never reported.
        /// </summary>
        public double GetTotalB(int nesting)
        {
            if (nesting < 1) return Proteins;
            else
            {
                double b = 0;
                for (int i = 0; i < Dishes.Count; i++)
                {
                    double z = Dishes[i].GetTotalB(nesting - 1);
                    if (z == -1) return -1;//если влаг неизвест у хоть одного ингредиента - сумма -1
                    else b += z;
                }
                return b;
            }
        }

        /// <summary>
        /// Same recursion and early -1 return as GetTotalB, applied to Fats.
        /// </summary>
        public double GetTotalG(int nesting)
        {
            if (nesting < 1) return Fats;
            else
            {
                double g = 0;
                for (int i = 0; i < Dishes.Count; i++)
                {
                    double z = Dishes[i].GetTotalG(nesting - 1);
                    if (z == -1) return -1;
                    else g += z;
                }

                return g;
            }
        }

        /// <summary>
        /// Same recursion and early -1 return as GetTotalB, applied to Carbs.
        /// </summary>
        public double GetTotalU(int nesting)
        {
            if (nesting < 1) return Carbs;
            else
            {
                double u = 0;
                for (int i = 0; i < Dishes.Count; i++)
                {
                    double z = Dishes[i].GetTotalU(nesting - 1);
                    if (z == -1) return -1;
                    else
                        u += z;
                }

                return u;
            }
        }

        #region Сохранение/загрузка блюда с помощью EStream


        /// <summary>
        /// Reads or writes one object's body from a stream that is already open and positioned
        /// after the version number.
        /// </summary>
        public delegate void SLObjectDelegate(EStream st);
        /// <summary>
        /// Pairs a body reader or writer with the format version it handles.
        /// </summary>
        public class SLObjectFunc
        {
            public SLObjectDelegate func;
            public int Version;
            public SLObjectFunc(SLObjectDelegate Func, int Ver) { func = Func; Version = Ver; }
        }

        /// <summary>
        /// Сохраняет данные об объекте
        /// </summary>
        /// <param name="ActVer">Текущая версия программы</param>
        /// <param name="funcList">Список функций для сохранения</param>
        public static void SaveObject(string fPath, int ActVer, List<SLObjectFunc> funcList)
        {
            // Picks the first entry whose Version equals ActVer. Without a match it throws before
            // the file is opened.
            int ind = -1;
            for (int i = 0; i < funcList.Count; i++)
            {
                if (funcList[i].Version == ActVer)
                {
                    ind = i;
                    break;
                }
            }
            if (ind == -1) throw new Exception("Не найдена функция для сохранения в версии " + ActVer.ToString());
            EStream st = new EStream(fPath);
            st.OpenSave();
            // The version goes first so LoadObject can pick the matching reader.
            st.SaveInt(ActVer);
            funcList[ind].func(st);
            st.Close();
        }

        /// <summary>
        /// Загружает данные об объекте
        /// </summary>
        /// <param name="funcList">Список функций для загрузки</param>
        /// <returns>Версия, по которой загружен файл</returns>
        public static int LoadObject(string fPath, List<SLObjectFunc> funcList)
        {
            // The file is opened before the try, so the finally closes it whether reading the
            // version or the body fails.
            EStream st = new EStream(fPath);
            st.OpenLoad();
            try
            {
                int ver = st.LoadInt();
                int ind = -1;
                for (int i = 0; i < funcList.Count; i++)
                {
                    if (funcList[i].Version == ver)
                    {
                        ind = i;
                        break;
                    }
                }
                // An unknown version throws here, after opening; the finally still closes the
                // file.
                if (ind == -1) throw new Exception("Не найдена функция для загрузки в версии " + ver.ToString());
                funcList[ind].func(st);
                return ver;
            }
            finally
            {
                st.Close();
            }
        }
        #endregion

        public void Save(string fPath)
        {
            // Both writers are registered, but only the one matching ActVer runs.
            List<SLObjectFunc> funcList = new List<SLObjectFunc>();
            funcList.Add(new SLObjectFunc(Save1, 1));
            funcList.Add(new SLObjectFunc(Save2, 2));
            SaveObject(fPath, ActVer, funcList);

        }

        private void Load(string fPath)
        {
            if (!File.Exists(fPath)) return;
            List<SLObjectFunc> funcList = new List<SLObjectFunc>();
            // Version 0 has only a reader, so files in that layout can be loaded but never
            // written.
            funcList.Add(new SLObjectFunc(Load0, 0));
            funcList.Add(new SLObjectFunc(Load1, 1));
            funcList.Add(new SLObjectFunc(Load2, 2));
            LoadObject(fPath, funcList);

        }

        private void Save1(EStream st)
        {
            SaveDish(st, this);
        }
        private void Save2(EStream st)
        {
            SaveDish1(st, this);
        }
        /// <summary>
        /// Version 0 layout: a count of groups, then for each group a name, a child count and that
        /// many children read by LoadDish. Existing children are cleared first.
        /// </summary>
        void Load0(EStream st)
        {
            Dishes.Clear();
            int count = st.LoadInt();
            for (int i = 0; i < count; i++)
            {
                Dishes.Add(new DishOLD(st.LoadStr()));
                int cc = st.LoadInt();
                for (int j = 0; j < cc; j++)
                {
                    DishOLD d = new DishOLD("", new List<DishOLD>());
                    LoadDish(st, d);
                    Dishes[i].Dishes.Add(d);
                }
            }
        }
        /// <summary>
        /// Reads into this item itself, appending to whatever children it already has.
        /// </summary>
        void Load1(EStream st)
        {
            LoadDish(st, this);
        }
        void Load2(EStream st)
        {
            LoadDish1(st, this);
        }


        /// <summary>
        /// Version 1 layout: the name, then a flag byte where 1 means composite. After that comes
        /// either a child count with the children recursively, or four per-100 doubles (calories,
        /// proteins, fats, carbohydrates) followed by Mass. Composites store no Mass in this
        /// layout, so they keep the default 100. The per-100 setters succeed because d has no
        /// children yet.
        /// </summary>
        private void LoadDish(EStream st, DishOLD d)
        {
            d.Name = st.LoadStr();
            bool isCompl = st.LoadByte() == 1;
            if (isCompl)
            {
                int count = st.LoadInt();
                for (int i = 0; i < count; i++)
                {
                    DishOLD dd = new DishOLD("", new List<DishOLD>());
                    LoadDish(st, dd);
                    d.Dishes.Add(dd);
                }
            }
            else
            {
                d.CaloriesPer100 = st.LoadDouble();
                d.ProteinsPer100 = st.LoadDouble();
                d.FatsPer100 = st.LoadDouble();
                d.CarbsPer100 = st.LoadDouble();
                d.Mass = st.LoadInt();
            }
        }
        /// <summary>
        /// Version 2 layout: the name and Mass first, then the flag byte, then the children or the
        /// four per-100 doubles. Mass is stored for every item, so composite masses survive a save
        /// and load.
        /// </summary>
        private void LoadDish1(EStream st, DishOLD d)
        {
            d.Name = st.LoadStr();
            d.Mass = st.LoadInt();
            bool isCompl = st.LoadByte() == 1;
            if (isCompl)
            {

                int count = st.LoadInt();
                for (int i = 0; i < count; i++)
                {
                    DishOLD dd = new DishOLD("", new List<DishOLD>());
                    LoadDish1(st, dd);
                    d.Dishes.Add(dd);
                }
            }
            else
            {
                d.CaloriesPer100 = st.LoadDouble();
                d.ProteinsPer100 = st.LoadDouble();
                d.FatsPer100 = st.LoadDouble();
                d.CarbsPer100 = st.LoadDouble();
            }
        }

        /// <summary>
        /// Writes the version 1 layout that LoadDish reads, and the field order must match it
        /// exactly.
        /// </summary>
        private void SaveDish(EStream st, DishOLD d)
        {
            st.SaveStr(d.Name);

            if (d.IsCompl) st.SaveByte(1); else st.SaveByte(0);
            // Composites store no per-100 values because they are recomputed from the children
            // after loading.
            if (d.IsCompl)
            {
                st.SaveInt(d.Dishes.Count);
                for (int i = 0; i < d.Dishes.Count; i++)
                    SaveDish(st, d.Dishes[i]);
            }
            else
            {
                st.SaveDouble(d.CaloriesPer100);
                st.SaveDouble(d.ProteinsPer100);
                st.SaveDouble(d.FatsPer100);
                st.SaveDouble(d.CarbsPer100);
                st.SaveInt(d.Mass);
            }
        }
        /// <summary>
        /// Writes the version 2 layout read by LoadDish1, in the same field order.
        /// </summary>
        private void SaveDish1(EStream st, DishOLD d)
        {
            st.SaveStr(d.Name);
            st.SaveInt(d.Mass);
            if (d.IsCompl) st.SaveByte(1); else st.SaveByte(0);
            if (d.IsCompl)
            {
                st.SaveInt(d.Dishes.Count);
                for (int i = 0; i < d.Dishes.Count; i++)
                    SaveDish1(st, d.Dishes[i]);
            }
            else
            {
                st.SaveDouble(d.CaloriesPer100);
                st.SaveDouble(d.ProteinsPer100);
                st.SaveDouble(d.FatsPer100);
                st.SaveDouble(d.CarbsPer100);
            }
        }
        //Окончание Сохранение/Загрузка

        /// <summary>
        /// Заполняет выбранный treView структурой комплексного блюда
        /// </summary>
        public void FillTree(TreeView tr)
        {
            // The view is cleared first. This item itself gets no node: each child becomes a
            // top-level node, and composite children bring their full subtree.
            tr.Nodes.Clear();
            for (int i = 0; i < Dishes.Count; i++)
            {
                if (Dishes[i].IsCompl) tr.Nodes.Add(GetTreeNode(Dishes[i]));
                else tr.Nodes.Add(Dishes[i].Name);
            }

        }

        /// <summary>
        /// Возвращает структуру данного комплексного блюда (описание комплексных блюд, входящих в них и их составов )
        /// </summary>
        private TreeNode GetTreeNode(DishOLD complDish)
        {
            // Node named after the composite. Each simple child becomes a leaf, and composite
            // children recurse, so the node depth matches the item tree.
            TreeNode rez = new TreeNode();
            rez.Text = complDish.Name;
            for (int i = 0; i < complDish.Dishes.Count; i++)
            {
                if (complDish.Dishes[i].IsCompl) rez.Nodes.Add(GetTreeNode(complDish.Dishes[i]));
                else rez.Nodes.Add(complDish.Dishes[i].Name);
            }
            return rez;
        }
    }
}
