/*
 * Models a food item as a tree. A simple dish stores calories, protein, fat and carbohydrate per
 * 100 g, while a dish with children derives those per-100 values from its children's absolute
 * amounts and total mass. Absolute values scale the per-100 values by Mass. A value of -1 marks
 * unknown protein, fat or carbohydrate, and it spreads upward through parents. Children live in
 * the base item list, seen through a DishCollection view, and are written and read recursively in
 * one stream format. GetTotal methods sum absolute values a chosen number of levels down, and
 * FillTree shows the child hierarchy in a tree view.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SelsaLin;



namespace CalcCalorie
{
    public class Dish : DBItem
    {
        /// <summary>
        /// Calories per 100 g. For a composite dish it is overwritten with the derived value on
        /// every read of CaloriesPer100. Unlike the other three per-100 fields, it starts at 0, not
        /// -1.
        /// </summary>
        private double cc100;
        /// <summary>
        /// View over the base Items list, so adding here adds to the same list that IsCompl counts
        /// and Save writes.
        /// </summary>
        public DishCollection Children;
        /// <summary>
        /// Per-100 protein, fat and carbohydrate, where -1 means unknown. For a composite dish
        /// these hold only the last value computed by the getters, and that value becomes the
        /// stored one if every child is later removed.
        /// </summary>
        private double b100 = -1;
        private double g100 = -1;
        private double u100 = -1;
        /// <summary>
        /// Grams of this dish. Absolute nutrient values are the per-100 values times Mass/100.
        /// </summary>
        public int Mass = 100;



        /// <summary>
        /// Format version written by Save; the stream constructor accepts only this number.
        /// </summary>
        int ActVer = 4;



        public override string Ext
        {
            get { return "dish"; }
        }



        /// <summary>
        /// Clones each child through Dish.Clone, which recurses, so the whole subtree is copied;
        /// each copy keeps its source item's Parent.
        /// </summary>
        public List<DBItem> CloneDishList()
        {
            List<DBItem> retList = new List<DBItem>();
            for (int i = 0; i < Children.Count; i++)
            {
                retList.Add(Children[i].Clone());
            }
            return retList;
        }

        /// <summary>
        /// Whether a dish is composite depends only on having children, not on a stored flag, so it
        /// changes as children are added or removed.
        /// </summary>
        public bool IsCompl
        {
            get
            {
                return Children.Count > 0;
            }
        }
        /// <summary>
        /// Example: ProteinPer100 12.5 with Mass 200 gives 12.5/100*200 = 25. The setter stores a
        /// per-100 value, so a later Mass change rescales the result; on a composite dish the
        /// setter throws through ProteinPer100.
        /// </summary>
        public double Protein
        {
            get
            {
                if (ProteinPer100 == -1) return -1;
                return ProteinPer100 / 100 * Mass;
            }
            set { ProteinPer100 = value * 100 / Mass; }
        }
        public double Fat
        {
            get
            {
                if (FatPer100 == -1) return -1;
                return FatPer100 / 100 * Mass;
            }
            set { FatPer100 = value * 100 / Mass; }
        }
        public double Carbs
        {
            get
            {
                if (CarbsPer100 == -1) return -1;
                return CarbsPer100 / 100 * Mass;
            }
            set { CarbsPer100 = value * 100 / Mass; }
        }
        /// <summary>
        /// Has no -1 check, so calories are always treated as known.
        /// </summary>
        public double Calories
        {
            get { return CaloriesPer100 / 100 * Mass; }
            set { CaloriesPer100 = value * 100 / Mass; }
        }
        /// <summary>
        /// For a composite dish the value is recomputed on each read: the children's absolute
        /// protein is summed and divided by their summed mass. Example: a 100 g child with 10 g
        /// protein and a 300 g child at 2 per 100 (6 g) give 16*100/400 = 4 per 100, whatever this
        /// dish's own Mass is.
        /// </summary>
        public double ProteinPer100
        {
            get
            {
                if (IsCompl)
                {
                    b100 = 0;
                    int m = 0;
                    for (int i = 0; i < Children.Count; i++)
                    {
                        // One unknown child makes the whole result unknown, and the loop stops
                        // there.
                        if (Children[i].ProteinPer100 == -1)
                        {
                            b100 = -1;
                            return -1;
                        }
                        m += Children[i].Mass;
                        b100 += Children[i].Protein;
                    }
                    b100 = b100 * 100 / m;
                }
                return b100;
            }
            set
            {
                // Per-100 values of a composite dish are derived, so assigning them is refused.
                if (IsCompl) throw new Exception("Попытка присвоения комплексному блюду");
                b100 = value;
            }
        }
        /// <summary>
        /// Same derivation and unknown handling as ProteinPer100, applied to fat.
        /// </summary>
        public double FatPer100
        {
            get
            {
                if (IsCompl)
                {
                    g100 = 0;
                    int m = 0;
                    for (int i = 0; i < Children.Count; i++)
                    {
                        if (Children[i].FatPer100 == -1)
                        {
                            g100 = -1;
                            return -1;
                        }
                        m += Children[i].Mass;
                        g100 += Children[i].Fat;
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
        /// Same derivation and unknown handling as ProteinPer100, applied to carbohydrates.
        /// </summary>
        public double CarbsPer100
        {
            get
            {
                if (IsCompl)
                {
                    u100 = 0;
                    int m = 0;
                    for (int i = 0; i < Children.Count; i++)
                    {
                        if (Children[i].CarbsPer100 == -1)
                        {
                            u100 = -1;
                            return -1;
                        }
                        m += Children[i].Mass;
                        u100 += Children[i].Carbs;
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
        /// Derived like ProteinPer100 but without the unknown check, because Calories has no -1
        /// case.
        /// </summary>
        public double CaloriesPer100
        {
            get
            {
                if (IsCompl)
                {
                    cc100 = 0;
                    int m = 0;
                    for (int i = 0; i < Children.Count; i++)
                    {
                        cc100 += Children[i].Calories;
                        m += Children[i].Mass;
                    }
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
        /// <summary>
        /// Names of the direct children only, in list order.
        /// </summary>
        public string[] DishList
        {
            get
            {
                string[] arr = new string[Children.Count];
                for (int i = 0; i < Children.Count; i++)
                {
                    arr[i] = Children[i].Name;
                }
                return arr;
            }
        }



        public Dish(string Name, DBItem Parent)
            : base(Name, true, Parent)
        {
            Children = new DishCollection(Items);
        }
        /// <summary>
        /// Reads the base item data first, then the version number written by Save, then the Load4
        /// body.
        /// </summary>
        public Dish(EStream st, DBItem Parent)
            : base(st, Parent)
        {
            IsDirectory = true;
            Children = new DishCollection(Items);
            int ActVerLoad = st.LoadInt();
            switch (ActVerLoad)
            {
                case 4: Load4(st); break;

                default: throw new Exception("Невозможно загрузить блюдо, так как версия не поддерживается");
            }
        }
        /// <summary>
        /// Uses the given list itself as the child list, so the caller's list and this dish share
        /// it; the children's Parent is left unchanged.
        /// </summary>
        public Dish(string Name, DBItem Parent, List<DBItem> dishList, int Mass)
            : base(Name, true, Parent)
        {
            Items = dishList;
            Children = new DishCollection(Items);
            this.Mass = Mass;
        }
        /// <summary>
        /// Builds a 100 g dish whose values go through the per-100 setters.
        /// </summary>
        public Dish(string Name, DBItem Parent, double Cc100, double B100, double G100, double U100)
            : base(Name, true, Parent)
        {
            Children = new DishCollection(Items);
            Mass = 100;
            this.ProteinPer100 = B100;
            this.FatPer100 = G100;
            this.CarbsPer100 = U100;
            this.CaloriesPer100 = Cc100;
        }
        /// <summary>
        /// Mass is set after the per-100 values, which is fine because those setters do not read
        /// Mass.
        /// </summary>
        public Dish(string Name, DBItem Parent, double Cc100, double B100, double G100, double U100, int Mass)
            : base(Name, true, Parent)
        {
            Children = new DishCollection(Items);
            this.ProteinPer100 = B100;
            this.FatPer100 = G100;
            this.CarbsPer100 = U100;
            this.CaloriesPer100 = Cc100;
            this.Mass = Mass;
        }

        /// <summary>
        /// A simple dish is copied from the raw fields, so unknown values stay -1.
        /// </summary>
        public Dish Clone()
        {
            if (IsCompl) return new Dish(Name, Parent, CloneDishList(), Mass);
            else return new Dish(Name, Parent, cc100, b100, g100, u100, Mass);
        }
        /// <summary>
        /// Same as Clone but with a new Mass. The per-100 values are kept, so absolute values
        /// scale: a 100 g dish with 200 kcal cloned at 250 g gives 500 kcal.
        /// </summary>
        public Dish Clone(int newMass)
        {
            if (IsCompl) return new Dish(Name, Parent, CloneDishList(), newMass);
            else return new Dish(Name, Parent, cc100, b100, g100, u100, newMass);
        }
        /// <summary>
        /// Orders dishes by name with string.CompareTo, a culture-sensitive comparison.
        /// </summary>
        public int CompareTo(Dish d)
        {
            return Name.CompareTo(d.Name);
        }



        /// <summary>
        /// Builds one line of absolute values rounded to 0.1; unknown protein, fat or carbohydrate
        /// prints as '?'.
        /// </summary>
        public override string ToString()
        {
            return
                "ккал=" + Math.Round(Calories, 1).ToString() +
                "    Б=" + (Protein == -1 ? "?" : Math.Round(Protein, 1).ToString()) +
                "    Ж=" + (Fat == -1 ? "?" : Math.Round(Fat, 1).ToString()) +
                "    У=" + (Carbs == -1 ? "?" : Math.Round(Carbs, 1).ToString());
        }
        /// <summary>
        /// With nesting 1 or more, shows sums taken that many levels down instead of values scaled
        /// to this dish's Mass. A simple dish, or nesting below 1, falls back to ToString().
        /// </summary>
        public string ToString(int nesting)
        {
            if (nesting < 1 || !IsCompl) return ToString();

            double totalB = GetTotalB(nesting);
            double totalG = GetTotalG(nesting);
            double totalU = GetTotalU(nesting);
            return
                "ккал=" + Math.Round(GetTotalCc(nesting), 1).ToString() +
                "    Б=" + (totalB == -1 ? "?" : Math.Round(totalB, 1).ToString()) +
                "    Ж=" + (totalG == -1 ? "?" : Math.Round(totalG, 1).ToString()) +
                "    У=" + (totalU == -1 ? "?" : Math.Round(totalU, 1).ToString());
        }

        /// <summary>
        /// At depth 0 returns this dish's Mass; otherwise it sums its children's results one level
        /// shallower, so the own Mass of composite dishes above that depth is ignored.
        /// </summary>
        public int GetTotalMass(int nesting)
        {
            if (nesting < 1) return Mass;

            int retMass = 0;
            for (int i = 0; i < Children.Count; i++)
            {
                retMass += Children[i].GetTotalMass(nesting - 1);
            }
            return retMass;
        }
        /// <summary>
        /// Works like GetTotalMass but for calories. Example: a 200 g composite whose children
        /// total 400 g and 800 kcal has Calories 200*100/400... that is 200 per 100, so Calories is
        /// 400, while GetTotalCc(1) is 800.
        /// </summary>
        public double GetTotalCc(int nesting)
        {
            if (nesting < 1) return Calories;

            double retCal = 0;
            for (int i = 0; i < Children.Count; i++)
            {
                retCal += Children[i].GetTotalCc(nesting - 1);
            }
            return retCal;
        }
        /// <summary>
        /// Works like GetTotalCc, except that an unknown (-1) result anywhere below returns -1 at
        /// once.
        /// </summary>
        public double GetTotalB(int nesting)
        {
            if (nesting < 1) return Protein;

            double retCal = 0;
            for (int i = 0; i < Children.Count; i++)
            {
                double s = Children[i].GetTotalB(nesting - 1);
                if (s == -1) return -1;
                retCal += s;
            }
            return retCal;
        }
        /// <summary>
        /// Fat counterpart of GetTotalB, with the same early -1 return.
        /// </summary>
        public double GetTotalG(int nesting)
        {
            if (nesting < 1) return Fat;

            double retCal = 0;
            for (int i = 0; i < Children.Count; i++)
            {
                double s = Children[i].GetTotalG(nesting - 1);
                if (s == -1) return -1;
                retCal += s;
            }
            return retCal;
        }
        /// <summary>
        /// Carbohydrate counterpart of GetTotalB, with the same early -1 return.
        /// </summary>
        public double GetTotalU(int nesting)
        {
            if (nesting < 1) return Carbs;

            double retCal = 0;
            for (int i = 0; i < Children.Count; i++)
            {
                double s = Children[i].GetTotalU(nesting - 1);
                if (s == -1) return -1;
                retCal += s;
            }
            return retCal;
        }



        /// <summary>
        /// Record layout: base item data, version, Mass, a 1/0 composite flag, then either the
        /// child count and each child's full record, or the four per-100 values in calorie,
        /// protein, fat, carbohydrate order. Load4 reads fields in this same order, so the two must
        /// change together.
        /// </summary>
        public override void Save(EStream st)
        {
            base.Save(st);
            st.SaveInt(ActVer);

            st.SaveInt(Mass);
            if (IsCompl) st.SaveByte(1);
            else st.SaveByte(0);
            if (IsCompl)
            {
                st.SaveInt(Children.Count);
                for (int i = 0; i < Children.Count; i++)
                {
                    Children[i].Save(st);
                }
            }
            else
            {
                st.SaveDouble(CaloriesPer100);
                st.SaveDouble(ProteinPer100);
                st.SaveDouble(FatPer100);
                st.SaveDouble(CarbsPer100);
            }
        }
        public void Load4(EStream st)
        {
            Mass = st.LoadInt();
            // Any byte other than 1 is read as a simple dish.
            bool isCompl = st.LoadByte() == 1;
            if (isCompl)
            {
                int dlCount = st.LoadInt();
                for (int i = 0; i < dlCount; i++)
                {
                    // Each child is read with this dish as Parent through the stream constructor,
                    // matching the records written by Children[i].Save.
                    Children.Add(new Dish(st, this));
                }
            }
            else
            {
                CaloriesPer100 = st.LoadDouble();
                ProteinPer100 = st.LoadDouble();
                FatPer100 = st.LoadDouble();
                CarbsPer100 = st.LoadDouble();
            }
        }


        /// <summary>
        /// Replaces the view's nodes with this dish's children; the dish itself gets no node.
        /// Composite children become subtrees through GetTreeNode, and simple ones become plain
        /// text nodes.
        /// </summary>
        public void FillTree(System.Windows.Forms.TreeView tr)
        {
            tr.Nodes.Clear();
            for (int i = 0; i < Children.Count; i++)
            {
                if (Children[i].IsCompl)
                    tr.Nodes.Add(GetTreeNode(Children[i]));
                else
                    tr.Nodes.Add(Children[i].Name);
            }
        }
        /// <summary>
        /// Builds a node named after the dish, recursing into composite children to any depth.
        /// </summary>
        System.Windows.Forms.TreeNode GetTreeNode(Dish complDish)
        {
            System.Windows.Forms.TreeNode tr = new System.Windows.Forms.TreeNode();
            tr.Text = complDish.Name;
            for (int i = 0; i < complDish.Children.Count; i++)
            {
                if (complDish.Children[i].IsCompl)
                    tr.Nodes.Add(GetTreeNode(complDish.Children[i]));
                else
                    tr.Nodes.Add(complDish.Children[i].Name);
            }

            return tr;
        }
    }
}
