/*
 * Answers access questions for the user id held in the session: menu access, object rights and
 * whether one record may be opened. Each check runs a permission query and returns true when at
 * least one row matches. checkRecordAccess chains them: it finds the page set's object table,
 * requires the read right, then applies SecurityFilter's AF-admin and custodian conditions to the
 * record lookup. Menu clicks are written to the log.
 */
using System.Data;
using System.Web;

public class security
{
    public string SessionExpiryURL = "Login.aspx";

    private string userid
    {
        // With no user id in the session, this throws, so every check needs a logged-in session.
        get { return HttpContext.Current.Session["userid"].ToString(); }
    }

    public void logMenuClick(string mn)
    {
        LogWriter.WriteLog("Menu click: user " + userid + ", menu " + mn);
    }

    public bool checkObjectMenuAccess(string mn)
    {
        return new HDDatabase().GetDataTable("select 1 from sy_usr_menu where user_id = @p0 and menu_id = @p1", userid, mn).Rows.Count > 0;
    }

    public bool getObjectRightsForUser(string object_id, string right)
    {
        return new HDDatabase().GetDataTable("select 1 from sy_obj_rights where user_id = @p0 and object_id = @p1 and rights = @p2", userid, object_id, right).Rows.Count > 0;
    }

    //the page set's object is readable and the record is in its table under the user's security filter
    public bool checkRecordAccess(string PK, string pgs_id)
    {
        HDDatabase database = new HDDatabase();
        DataTable dt = database.GetDataTable("select object_id from sy_pgs where pgs_id = @p0", pgs_id);
        if (dt.Rows.Count == 0 || !getObjectRightsForUser(dt.Rows[0]["object_id"].ToString(), "read")) { return false; }
        SecurityFilter securityFilter = new SecurityFilter();
        string filter = securityFilter.QueryForAFAdmin();
        string custFilter = securityFilter.QueryForCustodianFilter();
        if (custFilter.Trim() != "")
        {
            // A custodian filter starting with "or" widens the AF condition inside parentheses, as
            // in "(A or B)", while any other filter narrows it with "and".
            filter = custFilter.StartsWith("or") ? "(" + filter + " " + custFilter + ")" : filter + " and " + custFilter;
        }
        string sql = "select 1 from " + dt.Rows[0]["object_id"] + " where af_row_id = @p0" + (filter.Trim() != "" ? " and " + filter : "");
        return database.GetDataTable(sql, PK).Rows.Count > 0;
    }
}
