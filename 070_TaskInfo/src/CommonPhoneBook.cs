using System;
using System.IO;
using System.Xml.Serialization;

namespace TaskInfo
{
    /// <summary>
    /// The phone book as carried in the $AGNSETPHONEBOOK string: Base64 of its XML, in the same way
    /// as ConfigInterfaceRs232.
    /// </summary>
    [Serializable]
    public class CommonPhoneBook
    {
        public bool IsOutputCall;
        public bool IsRandomNumber;
        public ItemPhoneBook[] arrayItemPhoneBook;

        public CommonPhoneBook() { }

        public CommonPhoneBook(bool IsOutputCall, bool IsRandomNumber, ItemPhoneBook[] arrayItemPhoneBook)
        {
            this.IsOutputCall = IsOutputCall;
            this.IsRandomNumber = IsRandomNumber;
            this.arrayItemPhoneBook = arrayItemPhoneBook;
        }

        public static string Serialize(CommonPhoneBook commonPhoneBook)
        {
            try
            {
                using (var ms = new MemoryStream())
                {
                    new XmlSerializer(typeof(CommonPhoneBook)).Serialize(ms, commonPhoneBook);
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
            catch { }
            return string.Empty;
        }

        public static CommonPhoneBook DeSerialize(string strClass)
        {
            try
            {
                using (var ms = new MemoryStream(Convert.FromBase64String(strClass)))
                    return new XmlSerializer(typeof(CommonPhoneBook)).Deserialize(ms) as CommonPhoneBook;
            }
            catch { }
            return null;
        }
    }

    /// <summary>
    /// Names shared by the CAN settings strings.
    /// </summary>
    public static class CommonCan
    {
        /// <summary>
        /// First field of a CAN settings string, as "1wire" is of the 1-Wire one.
        /// </summary>
        public const string Name1 = "can";
    }
}
