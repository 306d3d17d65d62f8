using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Newtonsoft.Json;

namespace DBLayer
{
    /// <summary>
    /// Stores MultiLangText[] as its JSON array and reads it back through MultiLangText.ConvertText,
    /// so plain text stored earlier becomes one default-language entry.
    /// </summary>
    public class ValueConverterMultiLang : ValueConverter<MultiLangText[], string>
    {
        public ValueConverterMultiLang()
            : base(v => JsonConvert.SerializeObject(v), v => MultiLangText.ConvertText(v))
        {
        }
    }
}
