/*
 * Copies the street, house, city and region of a found address into a DotLiquid drop, so templates
 * can read them as properties.
 */
using AddressBaseAga2;
using DotLiquid;

namespace ZennoDor
{
    public class AddrSource : Drop
    {
        public string Street { get; set; }
        public string House { get; set; }
        public string City { get; set; }
        public string Region { get; set; }

        public AddrSource() : base()
        {

        }

        /// <summary>
        /// Values are copied as they are; a null src throws.
        /// </summary>
        public AddrSource(ResultFindAddress src)
        {
            Street = src.Street;
            House = src.House;
            City = src.City;
            Region = src.Region;
        }
    }
}
