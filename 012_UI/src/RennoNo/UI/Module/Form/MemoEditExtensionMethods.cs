/*
 * Appends text to a DevExpress MemoEdit, optionally counting lines and dropping the oldest one
 * once a limit is reached.
 */
using DevExpress.XtraEditors;

namespace RennoNo.UI.Module.Form;

public static class MemoEditExtensionMethods
{
    public static void AppendText(this MemoEdit memoEdit, string text)
    {
        memoEdit.MaskBox.AppendText(text);
    }

    public static void AppendLine(this MemoEdit memoEdit, string text)
    {
        if (memoEdit.MaskBox.MaskBoxText.Any())
            memoEdit.AppendText(Environment.NewLine + text);
        else
            memoEdit.AppendText(text);
    }

    public static void AppendLine(this MemoEdit memoEdit, string text, int maxLength, ref int currentLength)
    {
        memoEdit.AppendLine(text);
        // This runs at most once: below the limit, it counts the entry as one line plus each
        // newline inside it, so "a" + NewLine + "b" adds 2.
        while (currentLength < maxLength)
        {
            currentLength += 1 + CountLines(text, Environment.NewLine);
            return;
        }

        // At or above the limit currentLength is not lowered, so each later call removes the first
        // line.
        memoEdit.Text = memoEdit.Text.Substring(memoEdit.Lines[0].Length + Environment.NewLine.Length);
    }

    private static int CountLines(string original, string substring)
    {
        int instances = 0;
        int index = 0;

        while ((index = original.IndexOf(substring, index, StringComparison.InvariantCultureIgnoreCase)) != -1)
        {
            index += substring.Length;
            instances++;
        }
        return instances;
    }
}
