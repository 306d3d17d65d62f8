/*
 * Settings for sending command messages to a device. The context bar items live in an interface
 * array, and a second property wraps each item in a ContextBarItemSetting and unwraps it again, so
 * they can be serialized.
 */
using System;
using System.Drawing;
using System.Linq;
using GarraTix;
using ZennoDor.Extenders;
using MsgPack.Serialization;
using Polenter.Serialization;

namespace ZennoDor.Modules.DeviceCommandSender.Settings
{
    public class DeviceCommandsSettings : IAutoGRAPHSettings
    {
        public string[] Descriptions => new[] { "Отправка командных сообщений на устройство" };

        public Image Image => null;

        /// <summary>
        /// MessagePack skips this array; the wrapper property below is skipped by the Polenter
        /// serializer instead.
        /// </summary>
        [MessagePackIgnore]
        public IContextBarItem[] ContextBarItems { get; set; }

        [Obsolete("Это для сериализации. Используй ContextBarItems")]
        [ExcludeFromSerialization]
        public ContextBarItemSetting[] ContextBarItemsSettings
        {
            // A null item array gives null; otherwise each item is wrapped in order.
            get => ContextBarItems?.Select(_ => new ContextBarItemSetting(_)).ToArray((ContextBarItems?.Length).GetValueOrDefault());
            // Setting null clears the items; otherwise each setting's ContextBarItem becomes one
            // item, in the same order.
            set => ContextBarItems = value?.Select(_ => _.ContextBarItem).ToArray(value.Length);
        }

        public DeviceCommandsSettings()
        {
            ContextBarItems = null;
        }
    }
}
