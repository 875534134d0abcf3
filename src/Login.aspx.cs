/*
 * Checks the entered user id and password against sy_usr and, on a match, stores the user id in
 * the session and opens Search.aspx. Otherwise it shows an error, and exceptions are logged.
 */
using System;
using System.Data;

public partial class Login : System.Web.UI.Page
{
    protected void btnLogin_Click(object sender, EventArgs e)
    {
        try
        {
            DataTable dt = new HDDatabase().GetDataTable("select user_id from sy_usr where user_id = @p0 and password = @p1", txt_userid.Text, txt_password.Text);
            if (dt.Rows.Count > 0)
            {
                Session["userid"] = dt.Rows[0]["user_id"].ToString();
                // Passing false keeps the response running, so the return ends the handler.
                Response.Redirect("Search.aspx", false);
                return;
            }
            lblMessage.Text = "Invalid user id or password.";
        }
        catch (Exception err) { LogWriter.WriteLog("Login : Error : " + err.Message); }
    }
}
