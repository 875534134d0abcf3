/*
 * Shows all notes of the one record given by the PK query value. Page_Load checks the session, the
 * menu access given by mn, and the record access given by PK and pgs_id. On a denial it hides the
 * controls table and shows a message. Otherwise it stores the URL, adds top and bottom Cancel
 * buttons, and has AdditionalPageInfo build the expanded notes into td_viewallnotes.
 */
#region Namespaces

using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

#endregion

public partial class ViewAllNotes : System.Web.UI.Page
{
    #region Page_pre_init & Load functions
    protected void Page_PreInit(object sender, EventArgs e)
    {
        // The theme must be set in PreInit, before controls are created.
        Theme = Session["Theme"].ToString();
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        security hdds = new security();
        if (Session["userid"] == null)
        {
            Response.Redirect(hdds.SessionExpiryURL);
        }

        if (Session["userid"].ToString() == "")
        {
            Response.Redirect(hdds.SessionExpiryURL);
        }

        if (Request.QueryString["mn"] != null && !hdds.checkObjectMenuAccess(Request.QueryString["mn"]))
        {
            //remove controlls
            tblcontrols.Visible = false;

            lblmessage.Text = wrapItAsMessage("<img src=\"Images/info.gif\" alt=\"\"></img>&nbsp;You do not have sufficient access permission.", true);
            return;
        }

        // Record access is checked only when both PK and pgs_id are given; with PK alone the notes
        // are shown unchecked.
        if (Request.QueryString["PK"] != null && Request.QueryString["pgs_id"] != null && !hdds.checkRecordAccess(Request.QueryString["PK"].ToString(), Request.QueryString["pgs_id"].ToString()))
        {
            //remove controlls
            tblcontrols.Visible = false;

            lblmessage.Text = wrapItAsMessage("<img src=\"Images/info.gif\" alt=\"\"></img>&nbsp;You do not have sufficient access permission.", true);
            return;
        }


        // Stored only after the checks pass, so denied requests are not recorded.
        Navigator.storeURL(Request.Url.ToString(), this.IsPostBack, false, false);

        // Without PK no buttons or notes are added.
        if (Request.QueryString["PK"] != null)
        {
            AddCancelButtons();  //adds cancel button at top and bottom
            AdditionalPageInfo _addpageinfoob = new AdditionalPageInfo();
            try
            {
                // A failure while building notes is logged, and the page still renders with its
                // Cancel buttons.
                _addpageinfoob.CreateExpandedNotesSection(ref td_viewallnotes, Request.QueryString["PK"].ToString());
            }
            catch (Exception err)
            {
                LogWriter.WriteLog("Error: CreateExpandedNotesSection : " + err.Message);
            }
            finally { _addpageinfoob = null; }
        }
    }

    #endregion

    #region Add cancel buttons

    private void AddCancelButtons() //adds both at header and bootm of page
    {
        try
        {
            //javascript:history.back() is not used because hitting back will display expired notes again.
            string strReturnURL = HttpUtility.JavaScriptStringEncode(Navigator.getURL(Request.Url.ToString()));

            //Cancel button in header

            HtmlInputButton btncancel = new HtmlInputButton();
            btncancel.ID = "btn_cancel_top";
            btncancel.Value = "Cancel";
            // Both buttons are disabled by their rendered client IDs, which are hard-coded with
            // the master page prefix, so renaming either button or the placeholder stops the
            // disabling. JavaScriptStringEncode keeps quotes in the URL from ending the
            // single-quoted string.
            btncancel.Attributes.Add("onclick", "javascript:disableThis('ctl00_ContentPlaceHolder3_btn_cancel_top','Cancelling...'); disableThis('ctl00_ContentPlaceHolder3_btn_cancel','Cancelling...'); window.location.href='" + strReturnURL + "'");
            td_cancelheader.Controls.Add(btncancel);

            // A new control is needed, since one control instance can sit in only one parent.
            btncancel = new HtmlInputButton();
            btncancel.ID = "btn_cancel";
            btncancel.Value = "Cancel";
            btncancel.Attributes.Add("onclick", "javascript:disableThis('ctl00_ContentPlaceHolder3_btn_cancel_top','Cancelling...'); disableThis('ctl00_ContentPlaceHolder3_btn_cancel','Cancelling...'); window.location.href='" + strReturnURL + "'");
            td_cancelbottom.Controls.Add(btncancel);
        }
        catch (Exception err) { LogWriter.WriteLog("Error: AddCancelButtons : " + err.Message); }
    }

    #endregion


    /// <summary>
    /// isError chooses the CSS class of the wrapper div.
    /// </summary>
    private string wrapItAsMessage(string msg, bool isError)
    {
        return "<div class=\"" + (isError ? "mbErrorMessage" : "mbMessage") + "\">" + msg + "</div>";
    }

}
