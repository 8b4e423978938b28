/*
 * Shows ten flat Items in a Repeater and rebinds them on every request, postbacks included.
 */
using System;
using System.Web.UI.WebControls;

namespace EssentialAspDotNet.HierarchicalDataBinding.FlatDatabindSample
{
  public class FlatDataBindPage : System.Web.UI.Page 
  {
    protected Repeater _itemsRepeater;

    private void Page_Load(object sender, System.EventArgs e) 
    {
      _itemsRepeater.DataSource = TestDataSource.GetData();
      _itemsRepeater.DataBind();
    }

    protected override void OnInit(EventArgs e)
    {
      // The Load handler is wired before base.OnInit raises Init, well ahead of the Load event.
      InitializeComponent();
      base.OnInit(e);
    }

    private void InitializeComponent()
    {
      this.Load += new EventHandler(Page_Load);
    }
  }
}
