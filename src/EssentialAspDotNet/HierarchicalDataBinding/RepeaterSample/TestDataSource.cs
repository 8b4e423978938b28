/*
 * Builds a new three-level tree of Items: ten top items, each with five subitems, and each subitem
 * with four leaves.
 */
using System.Collections;

namespace EssentialAspDotNet.HierarchicalDataBinding.RepeaterSample
{
  public class TestDataSource
  {
    // construct a 3 level hierarchical structure
    public static ArrayList GetHierarchicalData()
    {
      ArrayList list = new ArrayList();
      for( int i = 0; i < 10; i++ )
      {
        Item item1 = new Item( "item" + i );
        for( int j = 0; j < 5; j++ )
        {
          Item item2 = new Item( "subitem" + j );
          item1.SubItems.Add( item2 );

          for( int k = 0; k < 4; k++ )
          {
            Item item3 = new Item( "subsubitem" + k );
            item2.SubItems.Add( item3 );
          }
        }
        // Each call creates 10 + 50 + 200 = 260 Items, and the subitem and leaf names repeat under
        // every parent.
        list.Add( item1 );
      }
      return list;
    }

  }
}
