using GarraTix;

namespace ZennoDor
{
    public class AGFixedColumnInfo
    {
        #region Fields

        private string _name;
        private string _alias;
        private AddValueType _addValueType;
        private int _width;
        private int _rowIndex; // — номер строки столбца в таблице     
        private int _rowCount; // – количество строк, объединяемых в столбце

        #endregion

        // Собственно параметр, которому назначен столбец
        public DevPrmInfo prmInfo;

        #region Properties

        /// <summary>
        /// Имя заголовка столбца в таблице
        /// </summary>
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Масштабный параметр столбца в таблице, необходим для вычисления количества этих параметров в Devices.  
        /// </summary> 
        public string alias
        {
            get { return _alias; }
            set { _alias = value; }
        }

        /// <summary>
        /// Тип значения столбца.
        /// </summary>
        public AddValueType addValueType
        {
            get { return _addValueType; }
            set { _addValueType = value; }
        }

        /// <summary>
        /// Ширина столбца (выраженная в разных единицах).
        /// </summary>
        public int width
        {
            get { return _width; }
            set { _width = value; }
        }

        /// <summary>
        /// Номер строки столбца в таблице
        /// </summary>
        public int rowIndex
        {
            get { return _rowIndex; }
            set { _rowIndex = value; }
        }

        /// <summary>
        /// Количество строк, объединяемых в столбце
        /// </summary>
        public int rowCount
        {
            get { return _rowCount; }
            set { _rowCount = value; }
        }
        #endregion


        public AGFixedColumnInfo ()
        {
            // Both other constructors chain here, so a column spans one header row unless told
            // otherwise.
            rowCount = 1;
        }
        /// <summary>
        /// Header values are read from prmInfo once; later changes to prmInfo do not reach name,
        /// alias, addValueType or width.
        /// </summary>
        public AGFixedColumnInfo  (DevPrmInfo prmInfo) : this ()
        {
            // Throws InvalidCastException unless prmInfo's runtime type is DevPrmsGroupInfo; a
            // null prmInfo fails here with NullReferenceException.
            name = prmInfo.name;
            alias = prmInfo.alias;
            addValueType = prmInfo.addValueType;
            width = prmInfo.columnWidth;
            this.prmInfo = prmInfo;
        }

        /// <summary>
        /// This overload leaves prmInfo null. Defaults put the column in header row 0, spanning a
        /// single row.
        /// </summary>
        public AGFixedColumnInfo(string name, string alias , AddValueType addValueType , int width , int rowIndex = 0 , int rowCount =1) :this () 
        {
            this.name = name;
            this.alias = alias;
            this.addValueType = addValueType;
            this.width = width;
            this.rowIndex = rowIndex;
            this.rowCount = rowCount;
        }
    }
}
