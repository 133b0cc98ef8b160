/*
 * Removes or detects any character outside U+0000 to U+007F, the 7-bit ASCII range.
 */
using System.Text.RegularExpressions;

public class StringFilterUtil
{
	//过滤特殊字符 \u0000-\u007F ASCII 
	public static string FilterString(string str)
	{
		return Regex.Replace(str, @"[^\u0000-\u007F]", string.Empty);
	}

	public static bool IsStringValid(string str)
	{
		// An empty string counts as valid.
		return !Regex.IsMatch(str, @"[^\u0000-\u007F]");
	}
}
