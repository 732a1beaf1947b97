namespace Facet.Combinatorics
{
	/// <summary>
	/// Defines the two variations for the provided collection: "Without Repetition" or "With Repetition".
	/// </summary>    
	public enum GenerateOption
	{
		/// <summary>
		/// WithoutRepetition is 0 and WithRepetition is 1, so reordering these members changes the
		/// number any stored or compared option maps to.
		/// </summary>
		WithoutRepetition,
		WithRepetition
	}
	
	/// <summary>
	/// Each item enumerated is one generated list; Count is a long because the number of
	/// arrangements can exceed the int range.
	/// </summary>
	internal interface IMetaCollection<T> : System.Collections.Generic.IEnumerable<System.Collections.Generic.IList<T>>, System.Collections.IEnumerable
	{
		/// <summary>
		/// Gets the number of possible combinations or variations.
		/// </summary>
		long Count { get; }
		
		/// <summary>
		/// Gets the generation type used to create the meta collection.
		/// </summary>
		GenerateOption Type { get; }
		
		/// <summary>
		/// Gets the largest index requested: "UpperIndex of r<=n,r>=0" or in this case "UpperIndex of k<=n,k>=0".
		/// </summary>
		int UpperIndex { get; }
		
		/// <summary>
		/// Gets the smallest index requested: "LowerIndex of r<=n,r>=0" or in this case "LowerIndex of k<=n,k>=0".
		/// </summary>
		int LowerIndex { get; }

	}
}
