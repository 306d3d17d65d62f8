using System;
using GarraTix;
using Xunit;

namespace Tests.Part036.RecordsList
{
    /// <summary>
    /// The records list's type list offers the enum's first value as "Auto" (036 DataViewerPanel.HandleLoad) and hands it
    /// to the data base read, which takes NotSet as the newest source's kind (035 GetOrderedSourcesAndRoutesInfo); NotSet
    /// was another value, so a data base source read no file of any kind (no rows without a trips selector).
    /// </summary>
    public class AutoSourceTypeTests
    {
        [Fact]
        public void TheRecordsListsAutoType_IsTheAutomaticKind()
        {
            var auto = (SourceType)Enum.GetValues(typeof(SourceType)).GetValue(0);
            Assert.Equal(SourceType.NotSet, auto);
            Assert.Equal(18, (int)SourceType.Photo);
        }
    }
}
