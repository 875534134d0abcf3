/*
 * Lets a logged-in user pick data objects and lists every row of each chosen object's table that
 * contains the entered text. Page_Load checks the session and the menu access given by mn. On
 * first load it fills a checkbox list from sy_obj with only the objects the user may read. Both
 * that query and each per-object table query pass through applysecurity, which adds the admin and
 * custodian filter as a where clause. btnGo_Click keeps rows where any column contains the text,
 * ignoring case, and renders them as HTML tables with a Notes link to ViewAllNotes.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Search : System.Web.UI.Page
{
    /// <summary>
    /// Created anew in each Page_Load; loadObjectList uses it for read rights, so Page_Load must
    /// set it first.
    /// </summary>
    security hdds;
    protected void Page_PreInit(object sender, EventArgs e)
    {        
        Theme = Session["theme"].ToString();
        this.Title = "MaxBlox";
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            hdds = new security();
            
            if (Session["userid"] == null)
            {
                Response.Redirect(hdds.SessionExpiryURL);
            }

            if (Session["userid"].ToString() == "")
            {
                Response.Redirect(hdds.SessionExpiryURL);
            }

            // The click is logged before the access check, so denied clicks are logged too.
            if (Request.QueryString["mn"] != null) { hdds.logMenuClick(Request.QueryString["mn"].ToString()); }
            Panel div = (Panel)Master.FindControl("panel1");
			// Hides the master page's panel1 only when the master page has such a control.
			if (div != null) { div.Visible = false;}

            Navigator.storeURL(Request.Url.ToString(), this.IsPostBack, false, true);

            // The check runs only when mn is present; without mn the object list loads with no
            // menu check.
            if (Request.QueryString["mn"] != null && !hdds.checkObjectMenuAccess(Request.QueryString["mn"]))
            {

                lblMessage.Text = wrapItAsMessage("<img src=\"Images/info.gif\" alt=\"\"></img>&nbsp;You do not have sufficient access permission.", true);
                lblHeader.Visible = false;
                TABLE1.Visible = false; TABLE2.Visible = false;
                return;
            }
            
            
            // Filled only on first load, so on postback the list and the user's ticks come back
            // from view state.
            if (!IsPostBack) { loadObjectList(); }          
          }
           catch (Exception err)
        {
            LogWriter.WriteLog("Query Builder: Error : Page_Load : " + err.Message);
        }
    }

    private void getpageicons()
    {
        PageIcons _pageicons = new PageIcons();

        try
        {
            // If pgs_id is absent, ToString on null throws, and the catch prefixes the default
            // icon instead.
            string _pgs_id = Request.QueryString["pgs_id"].ToString();
            lblHeader.Text ="&nbsp;" + _pageicons.geticontextfrompageset(_pgs_id, 2) + "&nbsp;"  + lblHeader.Text ;
        }
        catch (Exception error)
        {
            LogWriter.WriteLog("Error :getpageicons() " + error.Message);
            lblHeader.Text = "<img src=" + PageIcons.strdefaulticon.ToString() + "></img>&nbsp;" + lblHeader.Text;
        }
        finally
        {
            _pageicons = null;
        }
    }

    #region Page-Tooltip

    private void AddPageToolTip(DataRow drpage,ref Label lblHeader)
    {
        if (drpage != null)
        {
            // The label keeps its text across postbacks, so appending again would repeat the icon;
            // the Literal is a dynamic control and must be re-added on every request.
            if (this.Page.IsPostBack == false) //append image only on page_Load
            {
                lblHeader.Text = lblHeader.Text + getTootipIcon(drpage);
            }

            Literal ltTooltipContent = new Literal();
            ltTooltipContent.Text = getTooltipContent(drpage);
            td_Page_ToopTip.Controls.Add(ltTooltipContent);
        }
    }

    private string getTootipIcon(DataRow droPage)
    {
        //Check for old data 
        try
        {

            // Rows from tables with no page_desc column, or with a blank one, get no icon; any
            // exception also gives an empty string.
            if (!droPage.Table.Columns.Contains("page_desc")) { return ""; }
            if (droPage["page_desc"].ToString().Trim() == "") { return ""; }
            return "&nbsp;<img id=\"page_tooltip_img\" style=\"cursor:pointer;\" src=\"Images/collapse3.gif\" onClick=\"javascript:showHideTooltipDIV();\" border=\"0\"></img>";
        }
        catch (Exception er) { return ""; }
    }

    private string getTooltipContent(DataRow droPage)
    {
        
        if (!droPage.Table.Columns.Contains("page_desc")) { return ""; }
        if (droPage["page_desc"].ToString().Trim() == "") { return ""; }
        // The template's <<content>> placeholder is replaced by the encoded description; a missing
        // file yields "", so no tooltip is shown.
        return getContent(Server.MapPath("") + @"\scripts\pagetooltipcontent.txt").Replace("<<content>>", CommonFunctions.SafeEncode(droPage["page_desc"].ToString()));
    }

    private string getContent(string fileName)
    {
        //function to get tooltip content i,e content that exists in Scripts/pagetooltipcontent.txt
        try
        {
            if (!System.IO.File.Exists(fileName)) { return ""; }
            string _str = "";
            System.IO.StreamReader sr = new System.IO.StreamReader(fileName);
            _str = sr.ReadToEnd();
            sr.Close();
            sr = null;
            return _str;
        }

        catch (Exception error) { return ""; }

    }

    #endregion

    private string wrapItAsMessage(string msg, bool isError)
    {
        return "<div class=\"" + (isError ? "mbErrorMessage" : "mbMessage") + "\">" + msg + "</div>";
    }

    private void loadObjectList()
    {
        HDDatabase _dbobj = new HDDatabase();
        DataTable dt = new DataTable();
        try
        {
            // The query has no order by, so applysecurity appends any filter at the end.
            string strSql = applysecurity("Select * from sy_obj");
            dt = _dbobj.GetDataTable(strSql);
            cbl_search_in_obj.Items.Clear();
            // An empty filter with a sort string returns all rows ordered by name in memory.
            foreach (DataRow row in dt.Select("", "object_name asc"))
            {
                if (hdds.getObjectRightsForUser(row["object_id"].ToString(), "read"))
                {
                    // The value is af_row_id, which btnGo_Click uses to look the object up again.
                    ListItem item = new ListItem(row["object_name"].ToString(), row["af_row_id"].ToString());
                    item.Attributes.Add("MainValue", item.Value);
                    cbl_search_in_obj.Items.Add(item);
                }
            }
        }
        catch (Exception error) { LogWriter.WriteLog("loadObjectList : Error : " + error.Message);  }
        finally { dt.Dispose(); }      


    }

   
    /// <summary>
    /// Example: with admin filter A and custodian filter B the clause is "A and B"; with custodian
    /// filter "or B" it is "(A or B) ". "select * from t order by x" becomes "select * from t where
    /// A order by x". Without order by, the clause is appended. With both filters empty, sql is
    /// unchanged. The "order by" match is case-sensitive. If building the filter throws, the error
    /// is logged and the query is returned without it.
    /// </summary>
    private string applysecurity(string sql)
    {
        try
        {
            SecurityFilter securityFilter = new SecurityFilter();
            string strQueryForAFAdmin = securityFilter.QueryForAFAdmin();
            string strCustFilter = securityFilter.QueryForCustodianFilter();
            if (strCustFilter.Trim() != "")
            {
                // StartsWith is case-sensitive and sees leading spaces, since the filter is
                // trimmed only for the empty test.
                if (!strCustFilter.StartsWith("or"))
                {
                    strQueryForAFAdmin += " and " + strCustFilter;
                }
                else { strQueryForAFAdmin = "(" + strQueryForAFAdmin + " " + strCustFilter + ") "; }
            }
            //sort query
            if (sql.Contains("order by"))
            {
                if (strQueryForAFAdmin.Trim() != "")
                {
                    sql = sql.Replace("order by", "where " + strQueryForAFAdmin + " order by");
                }
            }
            else
            {
                if (strQueryForAFAdmin.Trim() != "")
                {
                    sql = sql + " where " + strQueryForAFAdmin;
                }
            }
        }
        catch (Exception err) { LogWriter.WriteLog("Query Builder: applysecurity : Error : " + err.Message); return sql; }
        return sql;
    }


    protected void btnGo_Click(object sender, EventArgs e)
    {
        HDDatabase _dbobj = new HDDatabase();
        string text = txt_search.Text.Trim();
        int found = 0;
        try
        {
            // Empty input leaves earlier results in place and only sets the prompt.
            if (text == "") { td_process.InnerHtml = "Please enter the text to search for."; return; }
            System.Text.StringBuilder html = new System.Text.StringBuilder();
            foreach (ListItem item in cbl_search_in_obj.Items)
            {
                if (!item.Selected) { continue; }
                // The left join leaves pgs_id as DBNull when the object has no page set, which
                // gives an empty pgs_id in the link; only the first joined row is used.
                DataTable dtobj = _dbobj.GetDataTable("select o.object_id, o.object_name, p.pgs_id from sy_obj o left join sy_pgs p on p.object_id = o.object_id where o.af_row_id = @p0", item.Value);
                // A selected id no longer in sy_obj is skipped silently.
                if (dtobj.Rows.Count == 0) { continue; }
                // object_id is used as the table name, with the same security filter as the list.
                DataTable dt = _dbobj.GetDataTable(applysecurity("Select * from " + dtobj.Rows[0]["object_id"]));
                // The empty first header cell lines up with the Notes link column.
                html.Append("<div class=\"pgForm_title\">" + CommonFunctions.SafeEncode(dtobj.Rows[0]["object_name"].ToString()) + "</div><table class=\"NotesTable\"><tr><td></td>");
                foreach (DataColumn column in dt.Columns) { html.Append("<td><b>" + CommonFunctions.SafeEncode(column.ColumnName) + "</b></td>"); }
                html.Append("</tr>");
                foreach (DataRow row in dt.Rows)
                {
                    string cells = "";
                    bool match = false;
                    foreach (object value in row.ItemArray)
                    {
                        // Ordinal substring test ignoring case: "smi" matches "Smith". DBNull
                        // gives "", so it never matches non-empty text. Cells are built for every
                        // row and dropped when no column matches.
                        match |= value.ToString().IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0;
                        cells += "<td>" + CommonFunctions.SafeEncode(value.ToString()) + "</td>";
                    }
                    if (!match) { continue; }
                    // Counts matches across all selected objects for the summary below.
                    found++;
                    // The row's af_row_id becomes PK, and &amp; keeps the query separator valid in
                    // HTML.
                    html.Append("<tr><td><a href=\"ViewAllNotes.aspx?PK=" + HttpUtility.UrlEncode(row["af_row_id"].ToString()) + "&amp;pgs_id=" + HttpUtility.UrlEncode(dtobj.Rows[0]["pgs_id"].ToString()) + "\">Notes</a></td>" + cells + "</tr>");
                }
                html.Append("</table>");
            }
            // Replaces all earlier results; if any step throws, the error is only logged and
            // neither result nor count is updated.
            DynamicDataResults.InnerHtml = html.ToString();
            td_process.InnerHtml = found + " record(s) found.";
        }
        catch (Exception err) { LogWriter.WriteLog("Query Builder: btnGo_Click : Error : " + err.Message); }
    }
}
