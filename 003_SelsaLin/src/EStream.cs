/*
 * Wraps one file path with either a BinaryWriter or a BinaryReader, opened by OpenSave or
 * OpenLoad. The typed Save and Load calls pass straight through, so each Load must match the type
 * and order of the earlier Save calls. Close releases whichever side is open.
 */
using System.IO;
using System.Text;

namespace SelsaLin
{
    /// <summary>
    /// Двоичный файловый поток: значения загружаются в том же порядке, в каком сохранены
    /// </summary>
    public class EStream
    {
        /// <summary>Путь к файлу</summary>
        public string FPath;
        private BinaryWriter wr;
        private BinaryReader rd;

        public EStream(string FPath)
        {
            this.FPath = FPath;
        }

        /// <summary>Открыть файл для записи (файл перезаписывается)</summary>
        public void OpenSave()
        {
            // File.Create truncates an existing file, and the writer closes the file stream along
            // with itself.
            wr = new BinaryWriter(File.Create(FPath), Encoding.UTF8);
        }
        /// <summary>Открыть файл для чтения</summary>
        public void OpenLoad()
        {
            rd = new BinaryReader(File.OpenRead(FPath), Encoding.UTF8);
        }
        public void Close()
        {
            if (wr != null) wr.Close();
            if (rd != null) rd.Close();
            // Clearing both fields lets Close run twice and lets the object be opened again; a
            // Save or Load before the matching Open fails on the null field.
            wr = null;
            rd = null;
        }

        /// <summary>
        /// Strings are written length-prefixed in UTF-8, which is the form LoadStr reads back.
        /// </summary>
        public void SaveInt(int val) { wr.Write(val); }
        public void SaveStr(string val) { wr.Write(val); }
        public void SaveBool(bool val) { wr.Write(val); }
        public void SaveByte(byte val) { wr.Write(val); }
        public void SaveDouble(double val) { wr.Write(val); }

        public int LoadInt() { return rd.ReadInt32(); }
        public string LoadStr() { return rd.ReadString(); }
        public bool LoadBool() { return rd.ReadBoolean(); }
        public byte LoadByte() { return rd.ReadByte(); }
        public double LoadDouble() { return rd.ReadDouble(); }
    }
}
