/*
 * Holds the outcome of deleting a file: which device, source, file and user it concerns, plus a
 * server status. It can be built empty, from a file name, or copied from a RequestPutFile.
 */
using System;
using System.Linq;

namespace DataLoader
{
    public class ResponseDeleteFile
    {
        /// <summary>
        /// These are readonly, so only the RequestPutFile constructor sets them; other constructors
        /// leave DeviceID at 0 and Source at its default.
        /// </summary>
        public readonly int DeviceID;
        public readonly FileSource Source;

        public string FileName;
        public string User;
        public int UserType;
        public ServerFlags Result = ServerFlags.NoError;

        public bool IsOK => Result == ServerFlags.NoError;

        /// <summary>
        /// Example: User "Bob", device 3, source value 1, file "A.TXT" gives "bob-3-1-a.txt". A
        /// null User becomes empty, but a null FileName throws.
        /// </summary>
        public string UniqID => (User ?? "").ToLower() + "-" + DeviceID.ToString() + "-" + ((int)Source).ToString() + "-" + FileName.ToLower();

        public ResponseDeleteFile()
        { }

        internal ResponseDeleteFile(string fileName)
        {
            FileName = fileName;
        }

        internal ResponseDeleteFile(RequestPutFile from)
        {
            FileName = from.FileName;
            User = from.User;
            UserType = from.UserType;
            Result = ServerFlags.NoError;
            DeviceID = from.DeviceID;
            Source = from.Source;
        }

        public override string ToString()
        {
            return FileName + ": " + Result.ToString();
        }
    }
}
