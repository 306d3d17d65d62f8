/*
 * Immutable holder of a source string, its bytes, their MIME type and an expiry flag. Only code in
 * this assembly can create one, because the constructor is internal.
 */
using AutoGRAPH.Extensions;

namespace Map.Extensions {

    public class ExternalSourceGetResult {
        public readonly string Original;
        public readonly byte[] Data;
        public readonly string MimeType;
        public readonly bool Expired;

        internal ExternalSourceGetResult(string original, byte[] data, string mimeType, bool isExpired) {
            Original = original;
            Data = data;
            MimeType = mimeType;
            Expired = isExpired;
        }
    }
}
