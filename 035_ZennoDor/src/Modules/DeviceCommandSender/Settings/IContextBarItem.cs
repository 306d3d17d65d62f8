/*
 * Describes one entry of the device command context bar. An entry points to a parent entry through
 * ParentId, has a caption, description, icon index and group-separator flag, reports property
 * changes and can be cloned.
 */
using System;
using System.ComponentModel;
using MsgPack.Serialization;
using Polenter.Serialization;

namespace ZennoDor.Modules.DeviceCommandSender.Settings
{
    /// <summary>
    /// ImageIndex is read-only and carries the ignore attributes of both MessagePack and Polenter,
    /// so neither serialized form stores it.
    /// </summary>
    public interface IContextBarItem : INotifyPropertyChanged, ICloneable
    {
        /// <summary>Уникальный идентификатор</summary>
        Guid Id { get; set; }

        /// <summary>Уникальный идентификатор родительского элемента</summary>
        Guid ParentId { get; set; }

        /// <summary>Индекс пиктограммы для отображения</summary>
        [MessagePackIgnore]
        [ExcludeFromSerialization]
        int ImageIndex { get; }

        /// <summary>Заголовок</summary>
        string Caption { get; set; }

        /// <summary>Описание</summary>
        string Description { get; set; }

        /// <summary>Разделять</summary>
        bool BeginGroup { get; set; }
    }
}
