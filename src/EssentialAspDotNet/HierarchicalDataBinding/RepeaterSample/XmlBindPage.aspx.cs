/*
 * Loads two XML files from the application root on every request and binds each document's first
 * child node to its own Repeater, which then enumerates that node's child nodes.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;


namespace EssentialAspDotNet.HierarchicalDataBinding.RepeaterSample
{
  public class XmlBindPage : System.Web.UI.Page 
  {
    protected Repeater _rep1;
    protected Repeater _animalRep;
    protected Xml _animalXml;

    private void Page_Load(object sender, System.EventArgs e) 
    {
      XmlDocument doc = new XmlDocument();
      // With XmlResolver set to null, Load does not fetch external resources such as DTDs that the
      // file references.
      doc.XmlResolver = null;
      doc.Load( Server.MapPath("~/Publishers.xml") );
      _rep1.DataSource = doc.FirstChild;
      _rep1.DataBind();

      doc = new XmlDocument();
      doc.XmlResolver = null;
      doc.Load( Server.MapPath("~/animals.xml") );
      _animalRep.DataSource = doc.FirstChild;
      _animalRep.DataBind();
    }

    protected override void OnInit(EventArgs e)
    {
      InitializeComponent();
      base.OnInit(e);
    }

    private void InitializeComponent()
    {
      this.Load += new EventHandler(Page_Load);
    }
  }
}
