// Stand-in for the AjaxControlToolkit library, which no registry here serves: only the
// HoverMenuExtender members the Search page uses. It shows the popup element while the mouse
// is over the target or the popup, placed at the offsets below the target, and hides it otherwise.
using System.Web.UI;

namespace AjaxControlToolkit
{
    public class HoverMenuExtender : Control
    {
        public string TargetControlID { get; set; }
        public string PopupControlID { get; set; }
        public int OffsetX { get; set; }
        public int OffsetY { get; set; }

        private string ClientIdOf(string id)
        {
            Control control = NamingContainer.FindControl(id);
            return control == null ? id : control.ClientID;
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<script type=\"text/javascript\">(function () {{ var t = document.getElementById('{0}'), p = document.getElementById('{1}'), timer;"
                + " function show() {{ clearTimeout(timer); var r = t.getBoundingClientRect(); p.style.position = 'absolute';"
                + " p.style.left = (r.left + window.scrollX + {2}) + 'px'; p.style.top = (r.top + window.scrollY + {3}) + 'px'; p.style.display = 'block'; }}"
                + " function hide() {{ timer = setTimeout(function () {{ p.style.display = 'none'; }}, 100); }}"
                + " t.onmouseenter = p.onmouseenter = show; t.onmouseleave = p.onmouseleave = hide; }})();</script>",
                ClientIdOf(TargetControlID), ClientIdOf(PopupControlID), OffsetX, OffsetY);
        }
    }
}
