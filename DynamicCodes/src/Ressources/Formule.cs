// Template of the class that DynamicMathFormula.CreateDynamicMathFormula compiles for one
// formula. It is the resource "DynamicCodes.Ressources.Formule.cs" and is not compiled into
// DynamicCodes itself.
//
// CreateDynamicMathFormula replaces two placeholders, written with two underscores on each
// side of a digit:
//  - 0: the formula's number, so the class is DynamicCodes.Formule followed by the number
//    (the name GetClassFrom instantiates);
//  - 1: the formula, a C# expression in which nombre[i] has become (decimal) var[i] and
//    texte[i] has become (string) var[i].
// var holds the arguments given to Evaluate (one per element the formula uses).
//
// The formula stands alone on line 39: the analysis designer (029 OperationElementsModif)
// shows a compiler error at line L as line L - 38 of the formula.
using System;
using System.Collections.Generic;
using System.Text;

namespace DynamicCodes
{
	public class Formule__0__ : DynamicMathFormula
	{
		public Formule__0__()
		{
		}

		/// <summary>
		/// Returns the value of the formula for the arguments var. The helpers Date and
		/// Between of DynamicMathFormula can be used in the formula.
		/// </summary>
		/// <param name="Caller">The object the formula is evaluated for (a report
		/// column).</param>
		/// <param name="var">The values the formula reads as var[i].</param>
		/// <returns>The value of the formula.</returns>
		public override Object Evaluate(IDynamicCaller Caller, params Object[] var)
		{
			return

__1__
			;
		}
	}
}
