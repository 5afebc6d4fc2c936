/*
 * A column name and the value to write to it.
 */
namespace QuaviRa.DataAccess.Client
{
    public class DbParameterModel
    {
        public string Name { get; set; }

        public object Value { get; set; }
    }
}
