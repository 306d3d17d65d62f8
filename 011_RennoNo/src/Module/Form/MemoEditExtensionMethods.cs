/*
 * Extension methods append text to a DevExpress MemoEdit through its inner mask box, with an
 * optional cap on how many lines the memo keeps.
 */
using System;
using System.Linq;
using DevExpress.XtraEditors;

namespace RennoNo.Module.Form
{
    public static class MemoEditExtensionMethods
    {
        public static void AppendText(this MemoEdit memoEdit, string text)
        {
            memoEdit.MaskBox.AppendText(text);
        }

        public static void AppendLine(this MemoEdit memoEdit, string text)
        {
            // A newline goes before the text only if the memo already has content, so the first
            // line never starts blank.
            if (memoEdit.MaskBox.MaskBoxText.Any())
            {
                memoEdit.AppendText(Environment.NewLine + text);
            }
            else
            {
                memoEdit.AppendText(text);
            }
        }

        public static void AppendLine(this MemoEdit memoEdit, string text, int maxLength, ref int currentLength)
        {
            memoEdit.AppendLine(text);

            // currentLength counts lines: below the cap it grows by one plus the newlines inside
            // text, so "a" + NewLine + "b" adds 2, while at the cap the count stays the same and
            // the first line plus its separator is cut from the front, one line per call.
            if (currentLength < maxLength)
            {
                currentLength += 1 + CountSubstringOccurrences(text, Environment.NewLine);
            }
            else
            {
                memoEdit.Text = memoEdit.Text.Substring(memoEdit.Lines[0].Length + Environment.NewLine.Length);
            }
        }

        private static int CountSubstringOccurrences(string text, string substring)
        {
            var count = 0;
            var start = 0;

            do
            {
                // Matches are counted without overlap by resuming just past each hit, and the loop
                // ends when IndexOf returns -1.
                start = text.IndexOf(substring, start, StringComparison.InvariantCultureIgnoreCase);
                if (start >= 0)
                {
                    start += substring.Length;
                    ++count;
                }
            }
            while (start != -1);

            return count;
        }
    }
}
