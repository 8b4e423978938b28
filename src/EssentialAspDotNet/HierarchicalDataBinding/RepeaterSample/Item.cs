/*
 * A named tree node whose children are kept in a list that callers fill through SubItems.
 */
using System.Collections;

namespace EssentialAspDotNet.HierarchicalDataBinding.RepeaterSample
{
  public class Item
  {
    string _name;
    /// <summary>
    /// It is created per instance and never replaced, so SubItems is never null.
    /// </summary>
    ArrayList _subItems = new ArrayList();

    public Item( string name )  { _name = name; }

    public string Name { get { return _name; } }

    public ArrayList SubItems { get { return _subItems; } }
  }
}
