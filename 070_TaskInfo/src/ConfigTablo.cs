/*
 * Holds the serializable settings of one ConfigTablo entry: type, address, width, height, font
 * size, effect, speed and interval. Property initializers and the constructor together give the
 * defaults 0, 1, 96, 16, 2, 0, 1 and 3000.
 */
using System;

namespace TaskInfo
{
    [Serializable]
    public class ConfigTablo
    {

        public Byte type
        {
            get;
            set;
        } //Индикатор тип

        public Byte address
        {
            get;
            set;
        } = 1; //Индикатор адрес

        public UInt16 widht
        {
            get;
            set;
        }//Индикатор ширина

        public Byte height
        {
            get;
            set;
        }//Индикатор высота

        public Byte fontsize
        {
            get;
            set;
        } = 2; //Индикатор размер шрифта

        public Byte effect
        {
            get;
            set;
        } = 0; //Индикатор эффект

        public Byte speed
        {
            get;
            set;
        }//Индикатор скорость

        /// <summary>
        /// This is a public field rather than a property; XmlSerializer writes both kinds.
        /// </summary>
        public int interval = 3000; //Индикатор интервал

        /// <summary>
        /// XmlSerializer needs this parameterless constructor. The defaults set here remain for any
        /// element missing from the XML.
        /// </summary>
        public ConfigTablo() {
            type = 0;
            speed = 1;
            widht = 96;
            height = 16;
        }
    };
}
