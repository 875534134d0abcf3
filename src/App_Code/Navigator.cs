using System.Collections.Generic;
using System.Web;

public class Navigator
{
    //keeps the trail of visited URLs in the session
    public static void storeURL(string url, bool isPostBack, bool b3, bool newTrail)
    {
        if (isPostBack) { return; }
        List<string> trail = HttpContext.Current.Session["trail"] as List<string>;
        if (trail == null || newTrail) { trail = new List<string>(); }
        if (trail.Count == 0 || trail[trail.Count - 1] != url) { trail.Add(url); }
        HttpContext.Current.Session["trail"] = trail;
    }

    //the URL stored before url: the page the user came from
    public static string getURL(string url)
    {
        List<string> trail = HttpContext.Current.Session["trail"] as List<string>;
        int i = trail == null ? -1 : trail.LastIndexOf(url);
        return i > 0 ? trail[i - 1] : "";
    }
}
