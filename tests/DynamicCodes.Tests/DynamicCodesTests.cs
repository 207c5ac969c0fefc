/*
 * Checks that formula texts compile into DynamicMathFormula objects that evaluate number and text
 * arguments, that cached formulas are reused, that compile errors carry usable line numbers, and
 * that GetClassFrom builds a class from source.
 */
using DynamicCodes;
using Xunit;

namespace DynamicCodes.Tests
{
    public class DynamicCodesTests
    {
        [Fact]
        public void CachedFormulaIsCompiledOnceAndEvaluated()
        {
            // nombre[0] is 2 and nombre[1] is 3, so 2 * 2 + 3 gives 7; a second request for the
            // same text must return the very same cached instance.
            DynamicMathFormula f = DynamicMathFormula.CacheDynamicMathFormula("nombre[0] * 2 + nombre[1]");
            Assert.Equal(7m, f.Evaluate(null, 2m, 3m));
            Assert.Same(f, DynamicMathFormula.CacheDynamicMathFormula("nombre[0] * 2 + nombre[1]"));
            Assert.Equal("nombre[0] * 2 + nombre[1]", f.ToString());
        }

        [Fact]
        public void FormulaReadsTextsAndUsesHelpers()
        {
            // Adding a string to the two decimals concatenates left to right, so the results are
            // appended as text rather than summed.
            DynamicMathFormula f = DynamicMathFormula.CreateDynamicMathFormula("texte[0] + Between(nombre[1], 1m, 5m, 9m) + Between(nombre[1], 5m, 8m, 1m)");
            Assert.Equal("a90", f.Evaluate(null, "a", 3m));
        }

        [Fact]
        public void FormulaErrorIsReportedOnItsOwnLine()
        {
            // The analysis designer shows compiler lines less 38 as lines of the formula.
            DynamicClass.DynamicClassErrorException ex = Assert.Throws<DynamicClass.DynamicClassErrorException>(
                () => DynamicMathFormula.CreateDynamicMathFormula("nombre[0] +* 2"));
            Assert.Equal(1, ex.CompileResults.Errors[0].Line - 38);
            // A report column whose formula fails falls back on the formula "null".
            Assert.Null(DynamicMathFormula.CacheDynamicMathFormula("null").Evaluate(null));
        }

        [Fact]
        public void ClassIsCompiledFromCode()
        {
            object o = DynamicClass.GetClassFrom("Essai.Classe", "namespace Essai { public class Classe { public override string ToString() { return \"ok\"; } } }", "");
            Assert.Equal("ok", o.ToString());
        }
    }
}
