/*
 * Builds a new ArrayList of ten Items named item0 through item9, so each call returns objects no
 * caller shares.
 */
using System.Collections;

namespace EssentialAspDotNet.HierarchicalDataBinding.FlatDatabindSample
{
  public class TestDataSource
  {
    public static ArrayList GetData()
    {
      ArrayList list = new ArrayList();
      for( int i = 0; i < 10; i++ )
      {
        Item item = new Item( "item" + i );
        list.Add( item );
      }
      return list;
    }

  }
}
