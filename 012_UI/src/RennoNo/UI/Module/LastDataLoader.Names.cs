namespace RennoNo.UI.Module
{
    // What LastDataLoader calls and no 012 file holds, taken from 011's older twin (src/Module/LastDataLoader.cs):
    // its pools run 15 tasks at once, and a task's name takes the plural form of its device count (GetNumEnding there).
    public partial class LastDataLoader
    {
        private static class TaskState
        {
            public const int Waiting = 15;
        }

        private static string GetTaskNameFormat(int x, string oneThing, string veryfewThings, string fewThings, string manyThings)
        {
            var x1 = Math.Abs(x);
            var i = x1 % 10;
            // The tens of the last two digits: 11..19 take manyThings.
            var i1 = x1 % 100 - i;
            if (i != 0 && i < 5 && i1 != 10)
            {
                if (i == 1)
                    return x1 == 1 ? oneThing : veryfewThings;
                return fewThings;
            }
            return manyThings;
        }
    }
}
