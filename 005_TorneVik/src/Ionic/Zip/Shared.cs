/*
 * Small internal enums: the add-or-update choice, and comparison operators, conjunctions and
 * timestamp kinds.
 */
namespace TorneVik.Ionic.Zip
{
	internal enum AddOrUpdateAction { AddOnly = 0, AddOrUpdate }
}

namespace TorneVik.Ionic
{
	internal enum LogicalConjunction { NONE, AND, OR, XOR }

	internal enum ComparisonOperator
	{
		/// <summary>
		/// Each operator's symbol is carried in its Description attribute.
		/// </summary>
		[System.ComponentModel.DescriptionAttribute(">")]
		GreaterThan,
		[System.ComponentModel.DescriptionAttribute(">=")]
		GreaterThanOrEqualTo,
		[System.ComponentModel.DescriptionAttribute("<")]
		LesserThan,
		[System.ComponentModel.DescriptionAttribute("<=")]
		LesserThanOrEqualTo,
		[System.ComponentModel.DescriptionAttribute("=")]
		EqualTo,
		[System.ComponentModel.DescriptionAttribute("!=")]
		NotEqualTo
	}

	internal enum WhichTime { atime, mtime, ctime }

}
