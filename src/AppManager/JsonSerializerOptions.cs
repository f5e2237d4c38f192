/*
 * A plain settings holder with one settable boolean and no behavior.
 */
namespace AppManager
{
    internal class JsonSerializerOptions
    {
        public bool WriteIndented { get; set; }
    }
}
