/*
 * Holds seven string properties over private fields, passed through without trimming, checks or
 * encoding; any left unset reads null.
 */
namespace ZennoDor.Classes.Import
{
    public class General
    {
        string _hw;
        string _n;
        string _ph;
        /// <summary>
        /// ph2 and uid2 are separate fields from ph and uid, so setting one member of a pair never
        /// fills or changes the other.
        /// </summary>
        string _ph2;
        string _psw;
        string _uid;
        string _uid2;

        public string hw { get => _hw; set => _hw = value; }
        public string n { get => _n; set => _n = value; }
        public string ph { get => _ph; set => _ph = value; }
        public string ph2 { get => _ph2; set => _ph2 = value; }
        public string psw { get => _psw; set => _psw = value; }
        public string uid { get => _uid; set => _uid = value; }
        public string uid2 { get => _uid2; set => _uid2 = value; }
    }
}
