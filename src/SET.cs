/// <summary>
/// The tool Getid starts for the suite name at string-table key 448. Nothing else in this source
/// names it or tells what it does, so its entry point does nothing.
/// </summary>
public class SET
{
    public static void Main()
    {
    }
}
