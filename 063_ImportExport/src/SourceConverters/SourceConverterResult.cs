namespace ImportExport.SourceConverters {
    /// <summary>
    /// A converted or exported file: its name, its bytes and its MIME type.
    /// </summary>
    public class SourceConverterResult {
        public readonly string FileName;
        public readonly byte[] Data;
        public readonly string ContentType;

        public SourceConverterResult(string fileName, byte[] data, string contentType) {
            FileName = fileName;
            Data = data;
            ContentType = contentType;
        }
    }
}
