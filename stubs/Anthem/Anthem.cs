// Stand-in for Anthem.NET, which no package registry serves: only the members the pages call.
// Without Anthem's callbacks every event is an ordinary postback that renders the whole page
// again, so UpdateAfterCallBack has nothing left to do.
using System;
using System.Web;
using System.Web.UI;

namespace Anthem
{
    public static class Manager
    {
        /// <summary>
        /// Registers the script as a startup script of the page being processed, so that it runs
        /// when the page comes back. The callers pass bare statements, so script tags are always added.
        /// </summary>
        public static void RegisterClientScriptBlock(Type type, string key, string script, bool addScriptTags)
        {
            ((Page)HttpContext.Current.Handler).ClientScript.RegisterStartupScript(type, key, script, true);
        }
    }

    public class Button : System.Web.UI.WebControls.Button
    {
        public bool UpdateAfterCallBack { get; set; }
    }

    public class Panel : System.Web.UI.WebControls.Panel
    {
        public bool UpdateAfterCallBack { get; set; }
    }

    public class GridView : System.Web.UI.WebControls.GridView
    {
        public bool UpdateAfterCallBack { get; set; }
    }

    public class TextBox : System.Web.UI.WebControls.TextBox
    {
        public bool UpdateAfterCallBack { get; set; }
    }

    public class DropDownList : System.Web.UI.WebControls.DropDownList
    {
        public bool UpdateAfterCallBack { get; set; }
    }

    public class RadioButtonList : System.Web.UI.WebControls.RadioButtonList
    {
        public bool UpdateAfterCallBack { get; set; }
    }

    public class RequiredFieldValidator : System.Web.UI.WebControls.RequiredFieldValidator
    {
        public bool UpdateAfterCallBack { get; set; }
    }
}
