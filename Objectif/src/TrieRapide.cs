/*
 * Lists four quick sort orders for the objective columns, and each Description gives the column
 * order as display text.
 */
using System.ComponentModel;

namespace Objectif
{
	public enum TrieRapide
	{
		[Description("Objectifs/Objectifs N-1/Objectifs cumulés/Objectifs cumulés N-1")]
		OOnCCn,
		[Description("Objectifs/Objectifs cumulés/Objectifs N-1/Objectifs cumulés N-1")]
		OCOnCn,
		[Description("Objectifs cumulés/Objectifs cumulés N-1/Objectifs/Objectifs N-1")]
		CCnOOn,
		[Description("Objectifs cumulés/Objectifs/Objectifs cumulés N-1/Objectifs N-1")]
		COCnOn
	}
}
