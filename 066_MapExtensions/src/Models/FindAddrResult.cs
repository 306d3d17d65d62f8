/*
 * Wraps an address lookup result: a null lookup leaves ok false and all strings empty, otherwise
 * ok is true and source holds the city.
 */
using AutoGRAPH.Extensions;

namespace Map.Extensions.Models
{
    public sealed class FindAddrResult
    {
        public bool ok { get; set; }

        public string street { get; set; } = "";
        public string house { get; set; } = "";
        public string source { get; set; } = "";

        public FindAddrResult() { }

        public FindAddrResult(AddressBaseAga2.ResultFindAddress r)
        {
            if (r == null) return;
            ok = true;
            street = r.Street;
            house = r.House;
            source = r.City;
        }

        public override string ToString()
        {
            // Tests street rather than ok, so city A, street B and house 1 format as "[A]: B / 1".
            if (!string.IsNullOrEmpty(street))
                return "[" + source + "]: " + street + " / " + house;
            return Localizer.Install.NotFound;
        }
    }
}
