using System.Data;
using System.Web;

public class SecurityFilter
{
    private DataRow user;

    public SecurityFilter()
    {
        DataTable dt = new HDDatabase().GetDataTable("select af_admin, custodian_filter from sy_usr where user_id = @p0", HttpContext.Current.Session["userid"]);
        user = dt.Rows.Count > 0 ? dt.Rows[0] : null;
    }

    //an AF admin sees every row; anyone else does not see the rows kept by AF admins
    public string QueryForAFAdmin()
    {
        if (user != null && user["af_admin"].ToString() == "1") { return ""; }
        return "af_custodian not in (select user_id from sy_usr where af_admin = 1)";
    }

    public string QueryForCustodianFilter()
    {
        return user == null ? "" : user["custodian_filter"].ToString();
    }
}
