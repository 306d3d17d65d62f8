/*
 * Describes a table column that carries extra display data on top of AGFixedColumnInfo: a
 * multi-language description, a horizontal alignment, an image flag and an image string, with
 * caption giving locale-based access to the description.
 */
using GarraTix;
using DryIoc;
using MsgPack.Serialization;
using Polenter.Serialization;

using ZennoDor.Classes;

#pragma warning disable CS1591    // Missing XML comment for publicly visible type or member

namespace ZennoDor
{
    /// <summary>
    /// Класс собираемых данных о колонке таблицы с доп.данными
    /// </summary>
    public sealed class AGStatusColumnInfo : AGFixedColumnInfo
    {
        /// <summary>
        /// The only stored text of the column, which may be null; caption reads and writes it for
        /// the current locale.
        /// </summary>
        private StoreMultiCaption description_;
        private HAlignment horzAlignment_;
        private bool byImage_;
        private string image_;

        /// <summary>
        /// Resolved from the container in its current scope on each read; both serializers skip it,
        /// as they do caption.
        /// </summary>
        [MessagePackIgnore, ExcludeFromSerialization]
        private string locale => GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale;

        /// <summary>
        /// Текст-описание колонки
        /// </summary>
        [MessagePackIgnore, ExcludeFromSerialization]
        public string caption
        {
            // Returns the entry for the empty key in the current locale, which requires
            // description to be non-null.
            get { return description.get(string.Empty, locale); }
            set
            {
                if (description == null)
                    description = new StoreMultiCaption();

                description.set(string.Empty, value, locale);

                // When the set leaves nothing stored, description goes back to null.
                description = description.IsEmpty() ? null : description;
            }
        }

        public StoreMultiCaption description
        {
            get { return description_; }
            set { description_ = value; }
        }

        /// <summary>
        /// Горизонтальное выравнивание при отображении
        /// </summary>
        public HAlignment HorzAlignment
        {
            get { return horzAlignment_; }
            set { horzAlignment_ = value; }
        }

        /// <summary>
        /// Признак выдачи графического объекта
        /// </summary>
        public bool ByImage
        {
            get { return byImage_; }
            set { byImage_ = value; }
        }

        /// <summary>
        /// Графический объект (если требуется)
        /// </summary>
        public string Image
        {
            // Stored as given; nothing in this class ties it to ByImage.
            get { return image_; }
            set { image_ = value; }
        }
    }
}
