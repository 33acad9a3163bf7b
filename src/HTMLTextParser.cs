/// <summary>
/// Fills text templates: {0}, {1}, ... are replaced by the parameters of the same index.
/// </summary>
public class HTMLTextParser
{
    public static string FillParams(string template, string[] args)
    {
        for (int i = 0; i < args.Length; i++)
        {
            template = template.Replace("{" + i + "}", args[i]);
        }
        return template;
    }
}
