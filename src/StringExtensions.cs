/*
 * Base64 helpers using the platform default text encoding; the encoder deletes a double '='
 * padding and the decoder appends '==' before decoding.
 */
using System.Text;

public static class StringExtensions
{
	public static void LogEditor(this string value)
	{
	}

	public static void LogEditor(this string value, UnityEngine.Color color)
	{
	}

	public static string EncryptToBase64(this string value)
	{
		return System.Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(value)).Replace("==", string.Empty);
	}

	public static string DecryptFromBase64ToString(this string value)
	{
		return System.Text.Encoding.Default.GetString(System.Convert.FromBase64String(value + "=="));
	} 
}
