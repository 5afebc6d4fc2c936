/*
 * A filter argument; the client binds only its Value, by position.
 */
namespace QuaviRa.DataAccess.Client
{
    public class WhereParameter
    {
        public string Name { get; set; }

        public object Value { get; set; }
    }
}
