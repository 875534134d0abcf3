/*
 * Fills a table cell with all notes of one record, newest first, each an HTML-encoded date and
 * author line above the encoded note text, or "No notes." when none exist.
 */
using System.Data;
using System.Web.UI.HtmlControls;

public class AdditionalPageInfo
{
    //all notes of record pk, newest first
    public void CreateExpandedNotesSection(ref HtmlTableCell td, string pk)
    {
        DataTable dt = new HDDatabase().GetDataTable("select note, created_by, created_at from sy_notes where record_id = @p0 order by created_at desc", pk);
        string html = dt.Rows.Count == 0 ? "No notes." : "";
        foreach (DataRow row in dt.Rows)
        {
            html += "<div class=\"NotesTable\"><b>" + CommonFunctions.SafeEncode(row["created_at"] + " " + row["created_by"]) + "</b><br />" + CommonFunctions.SafeEncode(row["note"].ToString()) + "</div>";
        }
        td.InnerHtml = html;
    }
}
