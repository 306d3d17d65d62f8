using System;
using System.Collections;
using System.Collections.Generic;

namespace AutoGRAPHFieldsProcessing.UI;

public partial class FieldsProcessing
{
    /// <summary>
    /// The rest of FieldsByLineIterator (FieldsProcessing.Iterators.cs): it enumerates the fields of
    /// CalculateCombinedPaintedFields with the inputs it was given.
    /// </summary>
    private sealed partial class FieldsByLineIterator
    {
        private IEnumerator<ProcessedField> Fields;

        bool IEnumerator.MoveNext()
        {
            if (State == 0)
            {
                State = -3;
                Fields = Owner.CalculateCombinedPaintedFields(GeoFences, Cutoff, Smooth, CancelToken, ProgressCallback).GetEnumerator();
            }
            else if (State == 1)
            {
                State = -3;
            }
            else
            {
                return false;
            }

            if (Fields.MoveNext())
            {
                Current = Fields.Current;
                State = 1;
                return true;
            }

            ReleaseEnumerator();
            return false;
        }

        private void ReleaseEnumerator()
        {
            State = -1;
            Fields?.Dispose();
        }

        ProcessedField IEnumerator<ProcessedField>.Current => Current;

        object IEnumerator.Current => Current;

        void IEnumerator.Reset()
        {
            throw new NotSupportedException();
        }

        IEnumerator<ProcessedField> IEnumerable<ProcessedField>.GetEnumerator()
        {
            FieldsByLineIterator iterator;
            if (State == -2 && InitialThreadId == Environment.CurrentManagedThreadId)
            {
                State = 0;
                iterator = this;
            }
            else
            {
                iterator = new FieldsByLineIterator(0);
                iterator.Owner = Owner;
            }

            iterator.GeoFences = GeoFences2;
            iterator.Cutoff = CutoffInput;
            iterator.Smooth = IncludeAll;
            iterator.CancelToken = CancelToken2;
            iterator.ProgressCallback = Progress;
            return iterator;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<ProcessedField>)this).GetEnumerator();
        }
    }
}
