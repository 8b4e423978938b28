using System;
using System.Xml;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace EssentialAspDotNet.HierarchicalDataBinding.GridSample
{
    public partial class XmlBindPage : Page
    {
        protected DataGrid _grid1;

        void Page_Load(object sender, EventArgs e)
        {
            XmlDocument doc = new XmlDocument();
            // MapPath turns the app-relative path into a physical file path.
            doc.Load(Server.MapPath("~/Publishers.xml"));
            // An XmlNode enumerates its child nodes, so each child of the document's first node
            // becomes a grid row.
            _grid1.DataSource = doc.FirstChild; 
            _grid1.DataBind();
        }

	    override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }
    
        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent() 
        {    
            this.Load += new EventHandler(Page_Load); 
        }        
    }
}
