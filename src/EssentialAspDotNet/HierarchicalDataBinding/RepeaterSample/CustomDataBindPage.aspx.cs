using System;
using System.Web.UI.WebControls;
using System.Web;

namespace EssentialAspDotNet.HierarchicalDataBinding.RepeaterSample
{
  public class CustomDataBindPage : System.Web.UI.Page
  {
    protected Repeater _itemsRepeater;
    protected Label _message;

    /// <summary>
    /// Appends rather than replaces, so several checkbox changes handled in one postback each add
    /// their own line.
    /// </summary>
    protected void OnCheckedItem(object sender, EventArgs e) 
    {
      CheckBox check = sender as CheckBox;
      if( check.Checked )
      {
        _message.Text += String.Format( 
          "{0} was checked<br />", check.Text );
      }
      else
      {
        _message.Text += String.Format(
          "{0} was unchecked<br/>", check.Text );
      }
    }

    /// <summary>
    /// Binds on the first request only; a postback recreates the items from view state, so the
    /// checkboxes keep the user's checked state.
    /// </summary>
    private void Page_Load(object sender, System.EventArgs e) 
    {
      if (!IsPostBack)
      {
        _itemsRepeater.DataSource = TestDataSource.GetHierarchicalData();
        _itemsRepeater.DataBind();
      }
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
