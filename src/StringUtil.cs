using System.Globalization;
using System.Text;
using UnityEngine;

public class StringUtil
{
	private const string CHARACTERS = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";

	/// <summary>
	/// Letters and digits, and the characters of second, picked at random.
	/// </summary>
	public static string RandomString(int length, string second)
	{
		string characters = CHARACTERS + second;
		StringBuilder builder = new StringBuilder();
		for (int i = 0; i < length; i++)
		{
			builder.Append(characters[Random.Range(0, characters.Length)]);
		}
		return builder.ToString();
	}

	/// <summary>
	/// Thousands grouped with dots, decimals after a comma: 1234567 gives "1.234.567".
	/// </summary>
	public static string FormatNumber(int number, int decimals)
	{
		NumberFormatInfo format = new NumberFormatInfo();
		format.NumberGroupSeparator = ".";
		format.NumberDecimalSeparator = ",";
		return number.ToString("N" + decimals, format);
	}
}
