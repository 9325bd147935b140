using System;
using System.Collections.Generic;

namespace SelsaLin
{
    /// <summary>
    /// Record tree: a record with non-null Items is a directory. Records order directories first,
    /// then by name with extension, ignoring case.
    /// </summary>
    public abstract class DBItem : IComparable<DBItem>
    {
        /// <summary>
        /// How CopyItems treats a name clash: NotReplase skips the record, Replace drops the
        /// existing one, AppendItems merges two directories.
        /// </summary>
        public enum ActionWithDupl { NotReplase = 0, Replace = 1, AppendItems = 2 }
        /// <summary>Статическая функция вырабатывающая соответствующий тип записи</summary>
        public static LoadRecDelegate LoadRec;
        /// <summary>Родительский каталог</summary>
        public DBItem Parent;
        /// <summary>Имя записи</summary>
        public string Name;
        /// <summary>Расширение записи</summary>
        public abstract string Ext { get; }
        /// <summary>Добавочные записи - если несут NULL - это просто запись</summary>
        public List<DBItem> Items;
        /// <summary>Является ли запись каталогом. Переключает Items(присваивает по null об очищение или по List - создание)</summary>
        public bool IsDirectory { get { return Items != null; } set { if (value) Items = new List<DBItem>(); else Items = null; } }
        /// <summary>Имя+"."+расширение</summary>
        public string NameExt { get { return Name + (Ext != "" ? "." + Ext : ""); } }
        /// <summary>Полный путь к файлу записи</summary>
        public string FullPath
        {
            get
            {
                // Joins NameExt of every ancestor with backslashes, the root included. Example:
                // root "db" with no extension, directory "a" with "dir", record "x" with "txt"
                // gives "db\a.dir\x.txt". FPath gives "db\a\x" for the same record.
                if (Parent == null) return NameExt;
                DBItem p = Parent;
                string name = NameExt;
                while (p != null)
                {
                    name = p.NameExt + @"\" + name;
                    p = p.Parent;
                }
                return name;
            }
        }
        /// <summary>Полный путь к каталогу записи</summary>
        public string FPath
        {
            get
            {
                // Same walk as FullPath, but with bare names, so every extension is dropped.
                if (Parent == null) return Name;
                DBItem p = Parent;
                string name = Name;
                while (p != null)
                {
                    name = p.Name + @"\" + name;
                    p = p.Parent;
                }
                return name;
            }
        }

        /// <summary>
        /// Конструктор потока с десиарализацией записи из потока
        /// </summary>
        /// <param name="st">Поток</param>
        /// <param name="Parent">Родительская запись</param>
        public DBItem(EStream st, DBItem Parent)
        {
            // Each child is built by LoadRec from the extension stored ahead of it, so LoadRec
            // must be assigned before any record is loaded. Stream layout: name, directory flag,
            // and for a directory a child count followed by each child's extension and data.
            if (LoadRec == null) throw new Exception("Не указана статическая функция для загрузки записей по расширениям 'LoadRec'");
            this.Parent = Parent;
            Name = st.LoadStr();
            if (st.LoadBool())
            {
                IsDirectory = true;
                int cnt = st.LoadInt();
                for (int i = 0; i < cnt; i++)
                {
                    string ext = st.LoadStr();
                    Items.Add(LoadRec(st, ext, this));
                }
            }
        }
        /// <summary>
        /// Сериализация в поток а также всех внутренних элементов
        /// </summary>
        /// <param name="st">Поток</param>
        public virtual void Save(EStream st)
        {
            // Writes exactly the layout the stream constructor reads. The extension goes before
            // each child so the loader can choose the type before reading it. Change both
            // together.
            st.SaveStr(Name);
            st.SaveBool(IsDirectory);
            if (IsDirectory)
            {
                st.SaveInt(Items.Count);
                for (int i = 0; i < Items.Count; i++)
                {
                    st.SaveStr(Items[i].Ext);
                    Items[i].Save(st);
                }
            }
        }

        /// <summary>
        /// Конструктор задающий все параметры записи
        /// </summary>
        /// <param name="Name">Имя файла</param>
        /// <param name="IsDirectory">Файл - каталог(если будет фалсе - то если Items не пусто - oн превратится в пусто)</param>
        /// <param name="Parent">Родительская запись</param>
        public DBItem(string Name, bool IsDirectory, DBItem Parent)
        {
            this.Name = Name;
            this.Parent = Parent;
            this.IsDirectory = IsDirectory;
        }

        /// <summary>
        /// Сравнение записей
        /// </summary>
        /// <param name="rec">Не важно какая запись - каталог или простоя</param>
        public int CompareTo(DBItem rec)
        {
            // bool.CompareTo ranks true above false, and the sign flip puts directories before
            // plain records. Names are then compared upper-cased with the current culture.
            int res = IsDirectory.CompareTo(rec.IsDirectory) * -1;
            if (res != 0) return res;
            return NameExt.ToUpper().CompareTo(rec.NameExt.ToUpper());
        }

        /// <summary>
        /// Получение всех записей текущей записи
        /// </summary>
        /// <param name="ExtToFind">Расширения записей которые надо получить(если null - получить все записи)</param>
        /// <returns></returns>
        public List<DBItem> GetRecords(string[] ExtToFind)
        {
            // With a null filter this returns the direct children only, directories included.
            List<DBItem> ret = new List<DBItem>();
            FindRecords(ExtToFind, false, null, this, ret);
            return ret;
        }

        /// <summary>
        /// Получение всех записей текущей записи,а также всех записей всех внутренних каталогов 
        /// </summary>
        /// <param name="ExtToFind">Расширения записей которые надо получить(если null - получить все записи)</param>
        /// <returns></returns>
        public List<DBItem> GetAllRecords(string[] ExtToFind)
        {
            List<DBItem> ret = new List<DBItem>();
            FindRecords(ExtToFind, true, null, this, ret);
            return ret;
        }

        /// <summary>
        /// Получение всех записей текущей записи,а также всех записей всех внутренних каталогов 
        /// </summary>
        /// <param name="ExtToFind">Расширения записей которые надо получить(если null - получить все записи)</param>
        /// <param name="ExcludeDirectories">Расширения каталогов которые не будут учитываться</param>
        /// <returns></returns>
        public List<DBItem> GetAllRecords(string[] ExtToFind, string[] ExcludeDirectories)
        {
            List<DBItem> ret = new List<DBItem>();
            FindRecords(ExtToFind, true, ExcludeDirectories, this, ret);
            return ret;
        }

        private void FindRecords(string[] ExtToFind, bool FindInSubDirectories, string[] ExcludeDirNameExt, DBItem dir, List<DBItem> ret)
        {
            // The exclusion applies to dir itself, so if the starting record matches, the result
            // is empty. Matches ignore case and compare the full name with extension.
            if (ExcludeDirNameExt != null)
            {
                for (int j = 0; j < ExcludeDirNameExt.Length; j++)
                    if (dir.NameExt.ToUpper() == ExcludeDirNameExt[j].ToUpper()) return;
            }
            // dir must be a directory, because Items is null on a plain record.
            for (int i = 0; i < dir.Items.Count; i++)
            {
                bool add = true;
                if (ExtToFind != null)
                {
                    add = false;
                    for (int j = 0; j < ExtToFind.Length; j++)
                        if (dir.Items[i].Ext.ToUpper() == ExtToFind[j].ToUpper()) { add = true; break; }
                }
                // The filter limits only what is added, not where the search descends:
                // subdirectories of any extension are searched. A subdirectory's contents are
                // added before the subdirectory itself.
                if (FindInSubDirectories && dir.Items[i].IsDirectory) FindRecords(ExtToFind, FindInSubDirectories, ExcludeDirNameExt, dir.Items[i], ret);
                if (add) ret.Add(dir.Items[i]);
            }
        }

        /// <summary>
        /// Получение только каталогов
        /// </summary>
        /// <param name="FindInSubDirectories">Так же искать все каталоги всех внутренних каталогов </param>
        /// <returns></returns>
        public List<DBItem> GetDirectories(bool FindInSubDirectories)
        {
            return GetDirectories(null, FindInSubDirectories, null);
        }

        /// <summary>
        /// Получение только каталогов
        /// </summary>
        /// <param name="ExtToFind">Расширения каталогов которые надо получить(если null - получить все записи)</param>
        /// <param name="FindInSubDirectories">Так же искать все каталоги всех внутренних каталогов </param>
        /// <param name="ExcludeDirNameExt">Расширения каталогов которые не будут учитываться</param>
        /// <returns></returns>
        public List<DBItem> GetDirectories(string[] ExtToFind, bool FindInSubDirectories, string[] ExcludeDirNameExt)
        {
            List<DBItem> ret = new List<DBItem>();
            FindRecords(ExtToFind, FindInSubDirectories, ExcludeDirNameExt, this, ret);
            // Filtering after the search means ExtToFind and the exclusions act exactly as in
            // FindRecords. The index steps back after RemoveAt so the item shifted into that place
            // is not skipped.
            for (int i = 0; i < ret.Count; i++)
                if (!ret[i].IsDirectory)
                {
                    ret.RemoveAt(i);
                    i--;
                }
            return ret;
        }

        /// <summary>
        /// Получение индекса простого файла такого ,чтобы имя совпадало с параметрами
        /// </summary>
        /// <param name="Name">Имя файла - ищется без учета регистра</param>
        /// <param name="Ext">Расширение файла - ищется без учета регистра</param>
        /// <returns></returns>
        public int IndexOfRecord(string Name, string Ext)
        {
            // Builds the same form as NameExt, so an empty Ext matches records without an
            // extension.
            return IndexOfRecord(Name + (Ext != "" ? "." + Ext : ""));
        }

        /// <summary>
        /// Получение индекса записи такого ,чтобы имя с расширением совпадало с параметрами
        /// </summary>
        /// <param name="RecNameExt">Имя файла с расширением</param>
        /// <returns></returns>
        public int IndexOfRecord(string RecNameExt)
        {
            // Case is ignored and the first match is returned, or -1 if none. This record must be
            // a directory.
            RecNameExt = RecNameExt.ToUpper();
            for (int i = 0; i < Items.Count; i++)
                if (RecNameExt == Items[i].NameExt.ToUpper()) return i;
            return -1;
        }

        /// <summary>
        /// Выработка уникального в рамках текущей записи имени с учетом таких как "dir" - переименется в "dir(1)" , а затем в "dir(2)" . Но "dir(xxx)" не будет переименован
        /// </summary>
        /// <param name="srsName">Исходное имя файла</param>
        /// <param name="ext">Дополнительное расширение (пожставится при поиске имени необходимого для сравнения)</param>
        /// <returns></returns>
        public string GetUnicName(string srsName,string ext)
        {
            // Example: with children "dir.fld" and "dir(1).fld", GetUnicName("dir", "fld") returns
            // "dir(2)". GetUnicName("dir(5)", "fld") returns "dir(5)" if free, otherwise it
            // continues from "dir(6)". srsName must not be empty.
            int num = 0;
            string name = srsName;
            //найдем "имя_0(9999)" -> num=9999 , srsName=имя_0
            if (srsName[srsName.Length - 1] == ')')
            {
                int ind = srsName.LastIndexOf('(');
                // At least one character must sit between the parentheses. int.TryParse accepts a
                // sign or surrounding spaces, so "dir(-2)" continues from "dir(-1)". A name made
                // only of "(5)" keeps its full text as the base and becomes "(5)(1)".
                if (ind != -1 && ind < srsName.Length - 2)
                {
                    int val = 0;
                    if (int.TryParse(srsName.Substring(ind + 1, srsName.Length - ind - 2), out val))
                    {
                        string b = srsName.Substring(0, ind).Trim();
                        if (b != "")
                        {
                            srsName = b;
                            num = val;
                        }
                    }
                }
            }
            while (true)
            {
                // The first check uses the name as given; numbering starts only after a clash.
                int ind = IndexOfRecord(name,ext);
                if (ind == -1) return name;
                num++;
                name = srsName + "(" + num.ToString() + ")";
            }
        }

        #region MOVE
        public delegate ActionWithDupl GetActionWithDuplDelegate(DBItem oldItem, DBItem newItem);
        /// <summary>
        /// Перемещает записи записи,а также всех записей всех внутренних каталогов
        /// </summary>
        /// <param name="moveIndList">Список индексов с каталога</param>
        /// <param name="destDir">Каталог назначения</param>
        /// <param name="IsReplaseItem">Вернет НЕ УКАЗЫВАТЬ - при совпадениях имен</param>
        /// <returns>Вернет список результатым перемещения</returns>
        public List<int> MoveItems(List<int> moveIndList, DBItem destDir, GetActionWithDuplDelegate IsReplaseItem)
        {
            // The callback's Invoke is taken at call time, so it must not be null even when no
            // names clash.
            return CopyItems(moveIndList, this, destDir, IsReplaseItem.Invoke, true);
        }
        /// <summary>
        /// Копирует записи записи,а также всех записей всех внутренних каталогов
        /// </summary>
        /// <param name="moveIndList">Список индексов с каталога</param>
        /// <param name="destDir">Каталог назначения</param>
        /// <param name="IsReplaseItem">Вернет НЕ УКАЗЫВАТЬ - при совпадениях имен</param>
        /// <returns>Вернет список результатым перемещения</returns>
        public List<int> CopyItems(List<int> moveIndList, DBItem destDir, GetActionWithDuplDelegate IsReplaseItem)
        {
            return CopyItems(moveIndList, this, destDir, IsReplaseItem.Invoke,false);
        }

        /// <summary>
        /// Метод копирует или перемещает указываемые записи из каталог srsDir в каталог destDir
        /// </summary>
        /// <param name="moveIndList">Список индексов записей в каталоге srsDir которые надо перенести</param>
        /// <param name="srsDir">Каталог из которого переностся записи</param>
        /// <param name="destDir">Каталог в который переносятся записи</param>
        /// <param name="GetActionWithDupl">Делегат</param>
        /// <param name="bMove">флаги истина - переместить  або фалсе - перекопировать</param>
        /// <returns>Список успешновыполненных переносов</returns>
        private static List<int> CopyItems(List<int> moveIndList, DBItem srsDir, DBItem destDir, GetActionWithDuplDelegate GetActionWithDupl, bool bMove)
        {
            if (!srsDir.IsDirectory) throw new Exception("Элемент из которого переносятся дочерние элементы не является каталогом");
            if (!destDir.IsDirectory) throw new Exception("Элемент в который переносятся дочерние элементы не является каталогом");

            List<int> ret = new List<int>();
            // Source records are removed only after the loop, by reference, so every index in
            // moveIndList keeps pointing into srsDir.Items as it was at the call. The returned
            // list holds the indices that were fully transferred, in processing order. Skipped
            // records and partial merges are left out.
            List<DBItem> moveitems = new List<DBItem>(); // Переменная переносимых записей. После переноса записей - переносимые записи будут откорректированы
            for (int j = 0; j < moveIndList.Count; j++)
            {
                int i = moveIndList[j]; //Индекс в исходном каталоге
                DBItem srsitem = srsDir.Items[i]; //переносимый элемент
                int destInd = destDir.IndexOfRecord(srsitem.NameExt); //результат нахождения записи для перекопирования в целевом каталоге
                bool breplaced = false;
                bool bok = true;
                if (destInd != -1) // Записи имеют одинаковые именна!!
                {
                    DBItem old = destDir.Items[destInd]; //Старый элемент - если будет перезапись
                    DBItem newitem = srsitem; // Новый элемент- если будет перезапись
                    ActionWithDupl aw = GetActionWithDupl(old, newitem); // Спрашиваем что с этим всем делать
                    // Merge: the existing destination record is kept, and the source record's
                    // children are transferred into it recursively with the same callback. Both
                    // records must be directories or the inner call throws. The source record
                    // counts as done only if every child went across, so after a partial move it
                    // stays in srsDir with whatever was left.
                    if (aw == ActionWithDupl.AppendItems) // Каталоги будут объеденены
                    {
                        bok = false;
                        DBItem destitem = destDir.Items[destInd]; //Ок!! в целевом каталоге дочерний элемент нужного имении . Прекопирует внутренности из srsitem в destitem
                        DBItem srsitem2 = srsitem;
                        List<int> r = new List<int>();
                        for(int i2=0;i2<srsitem2.Items.Count;i2++)r.Add(i2);
                        List<int> res = CopyItems(r, srsitem2, destitem, GetActionWithDupl, bMove);
                        if(res.Count==r.Count)bok=true;
                        breplaced = true;
                    }
                    else
                    {
                        // NotReplase leaves both records untouched and the index is not reported.
                        // Replace drops the destination record so the source record, or its copy,
                        // takes that name.
                        if (aw == ActionWithDupl.NotReplase) continue; //Если никаких перезаписей не будет то запись пропускается
                        destDir.Items.RemoveAt(destInd); // В целевом каталоге удаляется старый элемент с дублирующимся именем
                    }
                }
                if (!breplaced) // Если не было сращения записей
                {
                    // A copy gets its parent through LoadRec. A moved record stays the same
                    // instance; its parent is switched here and it is removed from srsDir after
                    // the loop.
                    if (!bMove) srsitem = Copy(srsitem, destDir); //при копировании в каталог идет копия записи
                    srsitem.Parent = destDir; //переносимому элементу присваивается новый родитель
                    destDir.Items.Add(srsitem); //Добавляется в новый каталог
                }
                if (bok)
                {
                    ret.Add(i); //Добавляется в список возвращаемых положительных переносов
                    moveitems.Add(srsitem); // Добавляется в список переносимого для последующего удаления из каталога
                }
            }
            if (moveitems.Count > 0)
            {
                // Sort uses CompareTo: directories first, then names with extension, ignoring
                // case.
                destDir.Items.Sort(); // Сортируется новый каталог
                if (bMove)//Если надо переносить a не копировать
                {
                    for (int i = 0; i < moveitems.Count; i++) //перебираем перемещаемые записи
                        srsDir.Items.Remove(moveitems[i]); // удаляется из исходного каталогаs
                }
            }
            return ret;
        }

        /// <summary>
        /// Копия записи со всеми внутренними записями: запись сохраняется во временный файл и загружается из него через LoadRec
        /// </summary>
        /// <param name="item">Копируемая запись</param>
        /// <param name="Parent">Родительская запись копии</param>
        private static DBItem Copy(DBItem item, DBItem Parent)
        {
            // Deep copy by a round trip through a temporary file. Save writes the record with all
            // children, and LoadRec rebuilds them under Parent. The file is deleted after loading.
            EStream st = new EStream(System.IO.Path.GetTempFileName());
            st.OpenSave();
            item.Save(st);
            st.Close();
            st.OpenLoad();
            DBItem copy = LoadRec(st, item.Ext, Parent);
            st.Close();
            System.IO.File.Delete(st.FPath);
            return copy;
        }
        #endregion
    }
}
