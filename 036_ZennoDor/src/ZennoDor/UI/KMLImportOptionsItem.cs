/*
 * Pairs an AG property name with a KML property name. The constructor stores both arguments
 * exactly as given, null included, and either side can be replaced later through its setter.
 */
namespace ZennoDor.UI
{
    public class KMLImportOptionsItem
    {

        public KMLImportOptionsItem(string AG, string KML)
        {
            PropAG = AG;
            PropKML = KML;
        }

        private string _PropAG;
        public string PropAG
        {
            get
            {
                return _PropAG;
            }
            set
            {
                _PropAG = value;
            }
        }

        private string _propKML;
        public string PropKML
        {
            get
            {
                return _propKML;
            }
            set
            { 
                _propKML = value; 
            }
        }
    }
}
