/*
 * Six generic classes each hold a fixed number of values in public fields. Their only constructor
 * fills the fields in argument order, and the fields stay writable after construction.
 */
namespace EvtaTix.TransactionServer
{
    // The transaction server's request bodies: a call's parameters in order, sent as JSON (Item1, Item2, ...).

    public class tuple1<T1>
    {
        public T1 Item1;

        public tuple1(T1 item1)
        {
            Item1 = item1;
        }
    }

    /// <summary>
    /// The position of each argument decides its field: new tuple2&lt;string, int&gt;("a", 3) gives
    /// Item1 "a" and Item2 3, so swapping the arguments swaps their places in the body.
    /// </summary>
    public class tuple2<T1, T2>
    {
        public T1 Item1;
        public T2 Item2;

        public tuple2(T1 item1, T2 item2)
        {
            Item1 = item1;
            Item2 = item2;
        }
    }

    public class tuple3<T1, T2, T3>
    {
        public T1 Item1;
        public T2 Item2;
        public T3 Item3;

        public tuple3(T1 item1, T2 item2, T3 item3)
        {
            Item1 = item1;
            Item2 = item2;
            Item3 = item3;
        }
    }

    public class tuple4<T1, T2, T3, T4>
    {
        public T1 Item1;
        public T2 Item2;
        public T3 Item3;
        public T4 Item4;

        public tuple4(T1 item1, T2 item2, T3 item3, T4 item4)
        {
            Item1 = item1;
            Item2 = item2;
            Item3 = item3;
            Item4 = item4;
        }
    }

    public class tuple6<T1, T2, T3, T4, T5, T6>
    {
        public T1 Item1;
        public T2 Item2;
        public T3 Item3;
        public T4 Item4;
        public T5 Item5;
        public T6 Item6;

        public tuple6(T1 item1, T2 item2, T3 item3, T4 item4, T5 item5, T6 item6)
        {
            Item1 = item1;
            Item2 = item2;
            Item3 = item3;
            Item4 = item4;
            Item5 = item5;
            Item6 = item6;
        }
    }

    /// <summary>
    /// The widest holder here; a call with more parameters cannot be expressed by these classes.
    /// </summary>
    public class tuple7<T1, T2, T3, T4, T5, T6, T7>
    {
        public T1 Item1;
        public T2 Item2;
        public T3 Item3;
        public T4 Item4;
        public T5 Item5;
        public T6 Item6;
        public T7 Item7;

        public tuple7(T1 item1, T2 item2, T3 item3, T4 item4, T5 item5, T6 item6, T7 item7)
        {
            Item1 = item1;
            Item2 = item2;
            Item3 = item3;
            Item4 = item4;
            Item5 = item5;
            Item6 = item6;
            Item7 = item7;
        }
    }
}
