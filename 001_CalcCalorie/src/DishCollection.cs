/*
 * Presents a list of base items as Dish objects without copying it. Every change goes straight
 * into the wrapped list, and the indexer casts each element to Dish, so it throws if an element is
 * of another type. The implicit conversions hand back the same list, or wrap a list in a new view.
 */
using System.Collections.Generic;



namespace CalcCalorie
{
    public class DishCollection
    {
        List<SelsaLin.DBItem> dl;
        public Dish this[int i]
        {
            get { return (Dish)dl[i]; }
            set { dl[i] = value; }
        }



        public DishCollection(List<SelsaLin.DBItem> dl)
        {
            this.dl = dl;
        }



        public int Count
        {
            get { return dl.Count; }
        }



        public void Add(SelsaLin.DBItem Item)
        {
            dl.Add(Item);
        }
        public void RemoveAt(int ind)
        {
            dl.RemoveAt(ind);
        }
        public void Insert(int ind, SelsaLin.DBItem itm)
        {
            dl.Insert(ind, itm);
        }
        public void Clear()
        {
            dl.Clear();
        }



        public static implicit operator List<SelsaLin.DBItem>(DishCollection d)
        {
            return d.dl;
        }
        public static implicit operator DishCollection(List<SelsaLin.DBItem> d)
        {
            return new DishCollection(d);
        }
    }
}
