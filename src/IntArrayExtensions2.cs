/// <summary>
/// Joins the array's values in order into one string, with a string-table separator between
/// neighbours; an empty array yields an empty string.
/// </summary>
public static class IntArrayExtensions2
{
    public static string ToString1(this int[] numbers)
    {
        string text = "";
        var arr = numbers;
        var counter = 0;

        for (int i = 0; i < arr.Length; i++)
        {
            int num = arr[i];
            // Skips the separator before the first element only.
            if (counter > 0)
            {
                text = text + Resources2.StringTable.cCl7oumwfb(1780);
            }
            text += num.ToString();
            counter++;
        }
        return text;
    }
}
