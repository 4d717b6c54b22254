namespace LORROTEC.Suite.UI.Business.Objects.Util
{
    /// <summary>
    /// Interface to be implemented by expression evaluator
    /// </summary>
    public interface IExpressionEvaluator
    {
        /// <summary>
        /// Resolves exprssion statement evaluates it
        /// </summary>
        /// <param name="expr">Expression to be evaluated</param>
        /// <returns>Result of the evaluation</returns>
        string Evaluate(string expr);
    }
}
