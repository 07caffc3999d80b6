// Stand-in for Telerik UI for ASP.NET AJAX (commercial, not served here): the controls that the two
// Telerik pages declare, rendered as plain HTML and driven in the browser by Telerik.Web.UI.js.
using System.IO;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    /// <summary>
    /// Controls render plain markup for an embedded browser script: the script manager inlines
    /// Telerik.Web.UI.js, RadWindow writes a hidden panel and then a $telerik.window call, and
    /// RadGrid writes an empty table and then a $telerik.grid call with its settings as JSON.
    /// </summary>
    public class RadStyleSheetManager : Control { }

    public class RadScriptManager : ScriptManager
    {
        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
            using (var script = new StreamReader(typeof(RadScriptManager).Assembly.GetManifestResourceStream("Telerik.Web.UI.js")))
            {
                writer.Write("<script>" + script.ReadToEnd() + "</script>");
            }
        }
    }

    public class RadAjaxLoadingPanel : Panel { }

    public class RadAjaxPanel : Panel { }

    public class RadWindowManager : Control { }

    public class RadWindow : Panel
    {
        protected override void Render(HtmlTextWriter writer)
        {
            Style["display"] = "none";
            base.Render(writer);
            writer.Write("<script>$telerik.window(\"{0}\");</script>", ClientID);
        }
    }

    public class RadGrid : WebControl
    {
        public bool AllowAutomaticInserts { get; set; }
        public bool AllowAutomaticUpdates { get; set; }
        public bool AllowAutomaticDeletes { get; set; }
        public GridTableView MasterTableView { get; } = new GridTableView();
        public GridClientSettings ClientSettings { get; } = new GridClientSettings();

        protected override void Render(HtmlTextWriter writer)
        {
            var settings = new JavaScriptSerializer().Serialize(new
            {
                location = ResolveUrl(ClientSettings.DataBinding.Location),
                key = MasterTableView.DataKeyNames,
                insert = AllowAutomaticInserts,
                update = AllowAutomaticUpdates,
                remove = AllowAutomaticDeletes,
                onRowClick = ClientSettings.ClientEvents.OnRowClick
            });
            writer.Write("<table id=\"{0}\"></table><script>$telerik.grid(\"{0}\", {1});</script>", ClientID, settings);
        }
    }

    public class GridTableView
    {
        public string DataKeyNames { get; set; }
    }

    public class GridClientSettings
    {
        public ClientDataBinding DataBinding { get; } = new ClientDataBinding();
        public GridClientEvents ClientEvents { get; } = new GridClientEvents();
    }

    public class ClientDataBinding
    {
        public string Location { get; set; }
    }

    public class GridClientEvents
    {
        public string OnRowClick { get; set; }
    }
}
