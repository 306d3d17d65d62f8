namespace ZennoDor
{
    using System;
    using System.Windows.Forms;
    using GarraTix;
    /// <summary>
    /// Содержит все настройки формы <see cref="DevicesOptionsForm"/>
    /// </summary>
    [System.Serializable]
    public sealed class ElementsFormStore : OptionsFormStore
    {
        #region Fields

        /// <summary>
        /// Holds a Guid; nothing in this class assigns or reads it beyond the property.
        /// </summary>
        private Guid _guid;

        /// <summary>
        /// Ширина столбца с Именами элементов или Устройств
        /// </summary>
        private int _nameColumnWidth;
        
        /// <summary>
        /// Ширина столбца с Номерами Устройств
        /// </summary>
        private int _numberColumnWidth;

        /// <summary>
        /// Выделять 
        /// </summary>
        private bool _selectParentNode;

        /// <summary>
        /// Arrays may be null for stores that were never saved; readers must allow for that.
        /// </summary>
        private int[] _columnSortOrders;
        private int[] _columnSortIndexes;

        #endregion

        #region Properties
        /// <summary>
        /// Left as Guid.Empty unless set from outside.
        /// </summary>
        public Guid guid
        {
            get { return this._guid; }
            set { _guid = value; }
        }

        public int nameColumnWidth
        {
            get { return this._nameColumnWidth; }
            set { _nameColumnWidth = value; }
        }
        public int numberColumnWidth
        {
            get { return this._numberColumnWidth; }
            set { _numberColumnWidth = value; }
        }

        public bool selectParentNode
        {
            get { return this._selectParentNode; }
            set { _selectParentNode = value; }
        }

        /// <summary>порядок отображения столбцов (прямой, обратный, не отображается)</summary>
        public int[] columnSortOrders
        {
            get { return this._columnSortOrders; }
            set { _columnSortOrders = value; }
        }

        /// <summary>порядковый номер столбца в представлении (не зависит от того, как столбцы сортировались)</summary>
        public int[] columnSortIndexes
        {
            get { return this._columnSortIndexes; }
            set { _columnSortIndexes = value; }
        }

        #endregion
        /// <summary>
        /// the default constructor
        /// </summary>
        public ElementsFormStore()
        {
            // Parent node selection is on by default for new stores.
            this.selectParentNode = true;
        }
    }
}
