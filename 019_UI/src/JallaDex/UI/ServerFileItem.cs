/*
 * Plain data holder for one entry of a server listing: timestamp, name, url, length and a
 * directory flag, each a simple field-backed property. The DownloadItem constructor reads its
 * Timestamp, Name, Url and Length.
 */
using System;

namespace JallaDex.UI;

public class ServerFileItem
{
    private DateTime _date;
    private string _name;
    private string _url;
    private int _length;
    private bool _isdir;

    public DateTime Timestamp
    {
        get
        {
            return _date;
        }
        set
        {
            _date = value;
        }
    }

    public string Name
    {
        get
        {
            return _name;
        }
        set
        {
            _name = value;
        }
    }

    public string Url
    {
        get
        {
            return _url;
        }
        set
        {
            _url = value;
        }
    }

    /// <summary>
    /// Length is an int count of bytes; DownloadItem divides it by 1024 twice to get megabytes.
    /// </summary>
    public int Length
    {
        get
        {
            return _length;
        }
        set
        {
            _length = value;
        }
    }

    public bool IsDirectory
    {
        get
        {
            return _isdir;
        }
        set
        {
            _isdir = value;
        }
    }
}
