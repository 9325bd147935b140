namespace SelsaLin
{
    /// <summary>
    /// Создает запись нужного типа по расширению и загружает ее из потока
    /// </summary>
    public delegate DBItem LoadRecDelegate(EStream st, string ext, DBItem Parent);
}
