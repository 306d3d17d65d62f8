/*
 * Turns raw source bytes, together with their DBExtSource record, into a SourceConverterResult.
 */
using DBLayer;

namespace ImportExport.SourceConverters {
    public interface ISourceConverter {
        SourceConverterResult Convert(byte[] from, DBExtSource dbitem);
    }
}
