/*
 * Two-item and three-item tuples with settable items. Equals compares items through each item
 * type's default equality comparer. Hash codes XOR the items' hashes.
 */
using System.Collections.Generic;

namespace TorneVik.Common
{
	public class Tuple<T1, T2>
	{
		public T1 Item1 { get; set; }
		public T2 Item2 { get; set; }

		public Tuple(T1 item1, T2 item2)
		{
			Item1 = item1;
			Item2 = item2;
		}

		public override bool Equals(object obj)
		{
			var other = obj as Tuple<T1, T2>;
			if (other == null)
				return false;

			// EqualityComparer<T>.Default handles null items, so two tuples holding null in the
			// same slot are equal.
			return EqualityComparer<T1>.Default.Equals(Item1, other.Item1) && 
				   EqualityComparer<T2>.Default.Equals(Item2, other.Item2);
		}

		public override int GetHashCode()
		{
			// Null items hash as 1 and 2, so (null, null) hashes to 3. Changing an item after the
			// tuple is used as a hash key changes this value and hides the entry.
			return ((Item1 == null) ? 1 : Item1.GetHashCode()) ^
					((Item2 == null) ? 2 : Item2.GetHashCode());
		}
	}

	public class Tuple<T1, T2, T3>
	{
		public T1 Item1 { get; set; }
		public T2 Item2 { get; set; }
		public T3 Item3 { get; set; }

		public Tuple(T1 item1, T2 item2, T3 item3)
		{
			Item1 = item1;
			Item2 = item2;
			Item3 = item3;
		}

		public override bool Equals(object obj)
		{
			var other = obj as Tuple<T1, T2, T3>;
			if (other == null)
				return false;

			return EqualityComparer<T1>.Default.Equals(Item1, other.Item1) &&
				   EqualityComparer<T2>.Default.Equals(Item2, other.Item2) &&
				   EqualityComparer<T3>.Default.Equals(Item3, other.Item3);
		}

		public override int GetHashCode()
		{
			return ((Item1 == null) ? 1 : Item1.GetHashCode()) ^
					((Item2 == null) ? 2 : Item2.GetHashCode()) ^
					((Item3 == null) ? 3 : Item3.GetHashCode());
		}
	}
}
