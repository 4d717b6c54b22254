/*
 * Adds a SQL LIKE style match: regex metacharacters are escaped, _ matches any one character, %
 * matches any run, and the pattern must cover the whole string.
 */
using System.Text.RegularExpressions;
namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
	public static class StringExtensions
	{
		public static bool Like(this string toSearch, string toFind)
		{
			return new Regex("\\A" + new Regex("\\.|\\$|\\^|\\{|\\[|\\(|\\||\\)|\\*|\\+|\\?|\\\\").Replace(toFind, (Match ch) => @"\" + ch.ToString()).Replace('_', '.').Replace("%", ".*") + "\\z", RegexOptions.Singleline).IsMatch(toSearch);
		}
	}
}
