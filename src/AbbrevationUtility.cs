using System.Globalization;

/// <summary>
/// Short number texts for prices and values: up to two decimals below 1000, then one decimal and a
/// letter (k, m, b, t), so 1200 gives "1.2k".
/// </summary>
public static class AbbrevationUtility
{
    private static readonly string[] letters = { "k", "m", "b", "t" };

    public static string AbbreviateNumber(float number)
    {
        if (number < 1000)
        {
            return number.ToString("0.##", CultureInfo.InvariantCulture);
        }
        int i = 0;
        number /= 1000;
        while (number >= 1000 && i < letters.Length - 1)
        {
            number /= 1000;
            i++;
        }
        return number.ToString("0.#", CultureInfo.InvariantCulture) + letters[i];
    }
}
