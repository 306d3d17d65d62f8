/*
 * Parses a three-field comma-separated string and hands its last field to
 * CommonPhoneBook.DeSerialize. It copies the resulting entries and two flags out of that result,
 * along with the password. IsReady is set only after a non-null phone book is obtained, and an
 * exception clears the entry array instead.
 */
using System;

namespace TaskInfo
{
    public class SetPhoneBook
    {
        private bool _isReady;
        private string _password = string.Empty;
        private ItemPhoneBook[] _arrayItemPhoneBook;
        private bool _isRandomNumber;
        private bool _isOutputCall;

        #region Constructor

        public SetPhoneBook(string data)
        {
            CommonPhoneBook commonPhoneBook = null;

            try
            {
                string[] splitData = data.Split(',');
                for (int i = 0; i < splitData.Length; i++)
                    switch (i)
                    {
                        case 0:

                            // Exactly three fields are required, so the phone book text in field 2
                            // cannot contain a comma: any comma adds a field and the whole string
                            // is rejected.
                            if (splitData.Length != 3)
                                return;

                            break;

                        case 1:

                            _password = splitData[1];
                            break;

                        case 2:

                            commonPhoneBook = CommonPhoneBook.DeSerialize(splitData[2]);
                            // A null result returns early with the password already stored,
                            // IsReady false and every phone book value at its default.
                            if (commonPhoneBook == null)
                                return;

                            _isOutputCall = commonPhoneBook.IsOutputCall;
                            _arrayItemPhoneBook = commonPhoneBook.arrayItemPhoneBook;
                            _isRandomNumber = commonPhoneBook.IsRandomNumber;
                            _isReady = true;

                            break;
                    }

            }
            catch
            {
                // IsReady is set only after the copies above, so reaching here leaves it false and
                // the array is forced back to null.
                _arrayItemPhoneBook = null;
            }

        }

        #endregion Constructor

        #region Property

        public string PasswordSettings
        {
            get
            {
                return _password;
            }
        }

        public bool IsReady
        {
            get
            {
                return _isReady;
            }
        }

        #endregion Property

        public ItemPhoneBook[] arrayItemPhoneBook
        {
            get
            {
                return _arrayItemPhoneBook;
            }
        }

        public bool IsRandomNumber
        {
            get
            {
                return _isRandomNumber;
            }
        }

        public bool IsOutputCall
        {
            get { return _isOutputCall; }
        }
    }
}
