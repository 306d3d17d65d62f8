/*
 * Generic list wrappers for server responses. The base exposes one virtual Objects property, and
 * each subclass overrides it only to read and write a different JSON key. Callers can therefore
 * treat device, scheme and server lists alike.
 */
using Newtonsoft.Json;
using ServerProtocol.Structure;
using ServerProtocol.Universal.Version5;
using ServerProtocol.Universal.Version5.SchemeItems;
using System.Collections.Generic;

namespace ServerClient
{
    /// <summary>
    /// Список обьектов
    /// </summary>
	class ObjectListBase<T> 
	{
		private List<T> objects;

        /// <summary>
        ///     Массив обьектов объекта
        /// </summary>
		[JsonProperty(PropertyName = "objects")]
		public virtual List<T> Objects
		{
			get { return this.objects; }
			set { this.objects = value; }
		}
	}

    /// <summary>
    /// T must identify a device; the array is read from "devices".
    /// </summary>
    class DeviceListBase<T> : ObjectListBase<T>
        where T : IDeviceId
    {
        private List<T> devices;

        [JsonProperty(PropertyName = "devices")]
        public override List<T> Objects
        {
            get { return this.devices; }
            set { this.devices = value; }
        }
    }

    /// <summary>
    /// T must be a unique object; the array is read from "schemes".
    /// </summary>
    class SchemeListBase<T> : ObjectListBase<T>
        where T : IUniqueObject
    {
        private List<T> items;

        [JsonProperty(PropertyName = "schemes")]
        public override List<T> Objects
        {
            get { return this.items; }
            set { this.items = value; }
        }
    }

    /// <summary>
    /// No constraint on T; the array is read from "servers".
    /// </summary>
    class ServerListBase<T> : ObjectListBase<T>
    {
        private List<T> objects;

        [JsonProperty(PropertyName = "servers")]
        public override List<T> Objects
        {
            get { return this.objects; }
            set { this.objects = value; }
        }
    }
}
