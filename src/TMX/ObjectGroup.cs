/*
 * A named group of map objects, in file order.
 */
namespace TMX
{
    public class ObjectGroup
    {
        public string name;
        public Object[] objects;
    }
}
