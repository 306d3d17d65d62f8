/*
 * Plain record of a string ID and a name, with no behaviour.
 */
namespace AutoGRAPHService
{
    public class RSchema
    {
        public string ID { get; set; }
        public string Name { get; set; }
    }
}
