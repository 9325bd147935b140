/*
 * Defines a directory node in the saved item tree. It writes the base item data followed by its
 * format version, and reads that version back to choose a loader.
 */
using System;

using SelsaLin;



namespace CalcCalorie
{
    public class DIR : DBItem
    {
        int ActVer = 0;



        public override string Ext
        {
            get { return ""; }
        }



        public DIR(string Name, DBItem Parent)
            : base(Name, true, Parent)
        {
        }
        public DIR(EStream st, DBItem Parent)
            : base(st, Parent)
        {
            int ActVerLoad = st.LoadInt();
            // Only version 0 can be read, and it adds no fields, so Load0 reads nothing; any other
            // number stops the load with an exception.
            switch (ActVerLoad)
            {
                case 0: Load0(st); break;

                default: throw new Exception("Невозможно загрузить каталог, так как версия не поддерживается");
            }
        }



        public void Load0(EStream st)
        {
        }
        public override void Save(EStream st)
        {
            base.Save(st);
            st.SaveInt(ActVer);
        }
    }
}
