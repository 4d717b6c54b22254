/*
 * Evaluates an expression string with NCalc and returns the result's text, or null for a null
 * result.
 */
using LORROTEC.Suite.UI.Business.Objects.Util;
using NCalc;

namespace LORROTEC.Suite.UI.Mobile.Common.Core.Utils
{
    public class NCalcExpressionEvaluator : IExpressionEvaluator
    {
        public string Evaluate(string expr)
        {
            var e = new Expression(expr);
            var v = e.Evaluate();
            return v?.ToString();
        }
    }
}
