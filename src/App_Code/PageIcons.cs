/*
 * Looks up a page set's icon path in sy_pgs and returns it as an img tag with the path
 * attribute-encoded, or an empty string when no row matches.
 */
using System.Data;
using System.Web;

public class PageIcons
{
    public static string strdefaulticon = "Images/DataSearch.PNG";

    public string geticontextfrompageset(string pgs_id, int n)
    {
        DataTable dt = new HDDatabase().GetDataTable("select pgs_icon from sy_pgs where pgs_id = @p0", pgs_id);
        return dt.Rows.Count == 0 ? "" : "<img src=\"" + HttpUtility.HtmlAttributeEncode(dt.Rows[0]["pgs_icon"].ToString()) + "\" alt=\"\" />";
    }
}
