/*
 * HTML-encodes text so it can be written into page markup.
 */
using System.Web;

public class CommonFunctions
{
    public static string SafeEncode(string s)
    {
        return HttpUtility.HtmlEncode(s);
    }
}
