/*
 * A read-only named value that the flat Repeater shows through Name.
 */
namespace EssentialAspDotNet.HierarchicalDataBinding.FlatDatabindSample
{
  public class Item
  {
    string _name;

    public Item( string name ) { _name = name; }

    public string Name { get { return _name; } }
  }
}
