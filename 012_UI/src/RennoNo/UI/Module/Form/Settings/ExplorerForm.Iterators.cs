namespace RennoNo.UI.Module.Form.Settings
{
    using GarraTix.UI;
    using ModuleControl = GarraTix.ModuleControl;
    using RennoNo.UI.Module.Form.ExplorerItems;
    using ServerProtocol;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;

    public sealed partial class ExplorerForm : ModuleControl
    {
        private sealed partial class ItemStatusIterator : IEnumerable<string>, IEnumerable, IEnumerator<string>, IEnumerator, IDisposable
        {
            /// <summary>
            /// Yields one type label, then at most one follow-up label for BillingItem, UserItem or
            /// ServerEntry; any other item type yields nothing.
            /// </summary>
            bool IEnumerator.MoveNext()
            {
                switch (state)
                {
                    // The type checks run in order and the first match wins, so an item that is
                    // both types only gets the earlier label.
                    case 0:
                        state = -1;
                        if (item is BinaryFileItem)
                        {
                            current = ResourceStrings.GetString(55027);
                            state = 1;
                            return true;
                        }
                        if (item is BillingItem)
                        {
                            current = ResourceStrings.GetString(55030);
                            state = 2;
                            return true;
                        }
                        if (item is UserItem)
                        {
                            current = ResourceStrings.GetString(54983);
                            state = 4;
                            return true;
                        }
                        if (item is ServerEntry)
                        {
                            current = ResourceStrings.GetString(55005);
                            state = 6;
                            return true;
                        }
                        if (item is ServerList)
                        {
                            current = ResourceStrings.GetString(54998);
                            state = 8;
                            return true;
                        }
                        return false;
                    case 2:
                        state = -1;
                        // The follow-up label appears only when BillingState equals its default
                        // value; any other state ends the sequence after the type label.
                        if (((BillingItem)item).BillingState == default(BillingState))
                        {
                            current = ResourceStrings.GetString(54991);
                            state = 3;
                            return true;
                        }
                        return false;
                    case 4:
                        state = -1;
                        // UserItem and ServerEntry share the same follow-up label, shown only
                        // while IsActive is true.
                        if (((UserItem)item).IsActive)
                        {
                            current = ResourceStrings.GetString(55002);
                            state = 5;
                            return true;
                        }
                        return false;
                    case 6:
                        state = -1;
                        if (((ServerEntry)item).IsActive)
                        {
                            current = ResourceStrings.GetString(55002);
                            state = 7;
                            return true;
                        }
                        return false;
                    // These are the states after a final label, so the next call ends the sequence
                    // and leaves state at -1.
                    case 1:
                    case 3:
                    case 5:
                    case 7:
                    case 8:
                        state = -1;
                        return false;
                    // Covers -1 (finished) and -2 (not yet enumerated), so MoveNext before
                    // GetEnumerator returns false.
                    default:
                        return false;
                }
            }

            string IEnumerator<string>.Current
            {
                [DebuggerHidden]
                get { return current; }
            }

            [DebuggerHidden]
            void IEnumerator.Reset()
            {
                // Reset is not supported; call GetEnumerator again to restart the sequence.
                throw new NotSupportedException();
            }

            object IEnumerator.Current
            {
                [DebuggerHidden]
                get { return current; }
            }

            [DebuggerHidden]
            IEnumerator<string> IEnumerable<string>.GetEnumerator()
            {
                ItemStatusIterator iterator;
                // The instance reuses itself only on first enumeration from the creating thread;
                // any other call gets a fresh copy, so parallel or repeated loops never share
                // state.
                if (state == -2 && threadId == Environment.CurrentManagedThreadId)
                {
                    state = 0;
                    iterator = this;
                }
                else
                {
                    iterator = new ItemStatusIterator(0);
                }
                // The copied item comes from cmd, so every enumeration reports the same item even
                // if item was changed.
                iterator.item = cmd;
                return iterator;
            }

            [DebuggerHidden]
            IEnumerator IEnumerable.GetEnumerator()
            {
                return ((IEnumerable<string>)this).GetEnumerator();
            }
        }

        private sealed partial class ExplorerItemIterator : IEnumerable<ExplorerItem2>, IEnumerable, IEnumerator<ExplorerItem2>, IEnumerator, IDisposable
        {
            private int state;
            private ExplorerItem2 current;
            private int threadId;
            public ExplorerForm owner;
            private IEnumerator<ExplorerItem2> enumerator;

            [DebuggerHidden]
            public ExplorerItemIterator(int state)
            {
                this.state = state;
                threadId = Environment.CurrentManagedThreadId;
            }

            bool IEnumerator.MoveNext()
            {
                try
                {
                    switch (state)
                    {
                        case 0:
                            state = -1;
                            // Selected row handles are read only here on the first MoveNext, so a
                            // selection change after that point is not seen by this enumeration.
                            enumerator = Enumerable.Select<int, ExplorerItem2>(owner.SelectedRowHandles, new Func<int, ExplorerItem2>(owner.GetRowAt)).GetEnumerator();
                            // State -3 means the inner enumerator is open and must be disposed if
                            // enumeration stops early or throws.
                            state = -3;
                            break;
                        case 1:
                            state = -3;
                            break;
                        default:
                            return false;
                    }
                    if (enumerator.MoveNext())
                    {
                        current = enumerator.Current;
                        state = 1;
                        return true;
                    }
                    // Disposing the inner enumerator also sets state to -1, so later MoveNext
                    // calls return false.
                    DisposeEnumerator();
                    enumerator = null;
                    return false;
                }
                catch
                {
                    ((IDisposable)this).Dispose();
                    throw;
                }
            }

            private void DisposeEnumerator()
            {
                state = -1;
                if (enumerator != null)
                {
                    enumerator.Dispose();
                }
            }

            ExplorerItem2 IEnumerator<ExplorerItem2>.Current
            {
                [DebuggerHidden]
                get { return current; }
            }

            [DebuggerHidden]
            void IEnumerator.Reset()
            {
                throw new NotSupportedException();
            }

            object IEnumerator.Current
            {
                [DebuggerHidden]
                get { return current; }
            }

            [DebuggerHidden]
            IEnumerator<ExplorerItem2> IEnumerable<ExplorerItem2>.GetEnumerator()
            {
                // Same reuse rule as the status iterator: the first enumeration on the creating
                // thread reuses this instance, otherwise a copy sharing owner is returned.
                if (state == -2 && threadId == Environment.CurrentManagedThreadId)
                {
                    state = 0;
                    return this;
                }
                ExplorerItemIterator iterator = new ExplorerItemIterator(0);
                iterator.owner = owner;
                return iterator;
            }

            [DebuggerHidden]
            IEnumerator IEnumerable.GetEnumerator()
            {
                return ((IEnumerable<ExplorerItem2>)this).GetEnumerator();
            }
        }

        private enum ColumnVisibilityMode : int
        {
            Idle = 0,
            Running = 1,
            Stopped = 2,
            // the names the explorer's files give them: no columns, a device's files, a user's or server's devices
            None = Idle,
            Default = Idle,
            FileList = Running,
            Billing = Running,
            SizeComparison = Stopped,
            Devices = Stopped,
        }
    }
}
