/*
 * Marks a point in stage data either by file id and timestamp or by status id alone. It reports
 * IsEmpty until one of the Set overloads runs. Each overload clears the other form's fields to -1
 * or DateTime.MinValue. Because of that, FileId >= 0 tells the file form apart, as the
 * DebuggerDisplay expression does.
 */
using System;
using System.Diagnostics;

namespace ZennoDor.Modules.StagesViewer;

[DebuggerDisplay("{FileId >= 0 ? \"FileId: \" + FileId + \", \" + DateTime : \"Status: \" + StatusId}")]
public class StagePosition
{
    public bool IsEmpty { get; private set; }
    public int StatusId { get; private set; }
    public int FileId { get; private set; }
    public DateTime DateTime { get; private set; }

    public StagePosition()
    {
        IsEmpty = true;
        StatusId = -1;
        FileId = 0;
        DateTime = DateTime.MinValue;
    }

    public void Set(int fileId, DateTime dateTime)
    {
        IsEmpty = false;
        FileId = fileId;
        DateTime = dateTime;
        StatusId = -1;
    }

    public void Set(int statusId)
    {
        IsEmpty = false;
        FileId = -1;
        StatusId = statusId;
        DateTime = DateTime.MinValue;
    }

    public void SetToStart()
    {
        Set(0, DateTime.MinValue);
    }

    /// <summary>
    /// Uses the largest file id and timestamp, the opposite extreme of SetToStart's 0 and MinValue.
    /// </summary>
    public void SetToEnd()
    {
        Set(int.MaxValue, DateTime.MaxValue);
    }
}
