/*
 * IndicatorsScreenParamMain holds two field labels and a left and right IndicatorsScreenItem. It
 * moves to and from a Base64 string of its XmlSerializer output, in the same way as
 * ConfigInterfaceRs485, and ConfigSetMainScreen1 reads it through DeSerialize. Each
 * IndicatorsScreenItem pairs a field name with an indicator name. The item class also offers
 * static arrays of candidate field names grouped by kind.
 */
using System;
using System.Xml.Serialization;
using System.IO;

namespace TaskInfo
{
    public class IndicatorsScreenParamMain
    {
        /// <summary>
        /// Writes the XML into a MemoryStream and Base64-encodes the bytes. Any exception returns
        /// an empty string.
        /// </summary>
        public static String Serialize(IndicatorsScreenParamMain indicatorsScreenParamMain)
        {
            try
            {
                XmlSerializer s = new XmlSerializer(typeof(IndicatorsScreenParamMain));
                MemoryStream memoryStream = new MemoryStream();
                s.Serialize(memoryStream, indicatorsScreenParamMain);
                byte[] xmlData = memoryStream.ToArray();
                memoryStream.Close();
                memoryStream = null;
                return System.Convert.ToBase64String(xmlData);
            }
            catch
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Reverses Serialize. Bad Base64, bad XML or null input all return null instead of
        /// throwing.
        /// </summary>
        public static IndicatorsScreenParamMain DeSerialize(string strClass)
        {
            try
            {
                byte[] by = System.Convert.FromBase64String(strClass);
                XmlSerializer s = new XmlSerializer(typeof(IndicatorsScreenParamMain));
                MemoryStream memoryStream = new MemoryStream(by);
                IndicatorsScreenParamMain indicatorsScreenParamMain = (IndicatorsScreenParamMain)s.Deserialize(memoryStream);
                memoryStream.Close();
                memoryStream = null;
                return indicatorsScreenParamMain;
            }
            catch
            {
                return null;
            }
        }


        /// <summary>
        /// These initial values remain when the XML omits the matching elements.
        /// </summary>
        public string fildNameVehicleDistance = "К.ХОДа";
        public string fildNameSpeed = "Скорость";

        /// <summary>
        /// Both items start with empty names, so a fresh instance never has null items.
        /// Deserialization replaces them when the XML contains them.
        /// </summary>
        public IndicatorsScreenItem leftIndicatorsScreenItem = new IndicatorsScreenItem("", "");
        public IndicatorsScreenItem rightIndicatorsScreenItem = new IndicatorsScreenItem("", "");

    }

    public class IndicatorsScreenItem
    {
        public string fildNameIndicator = String.Empty;
        public string nameIndicator = String.Empty;

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to build the items when it reads
        /// them.
        /// </summary>
        public IndicatorsScreenItem() {
            fildNameIndicator = String.Empty;
            nameIndicator = String.Empty;
        }

        public IndicatorsScreenItem(string fildNameIndicator, string nameIndicator)
        {
            this.fildNameIndicator = fildNameIndicator;
            this.nameIndicator = nameIndicator;
        }

        /// <summary>
        /// XmlSerializer ignores static fields, so these lists are never part of the serialized
        /// string. They group candidate names by kind: 2 entries here, 2 for speed, 14 for LLS, 9
        /// for TMR and 1 for RPM.
        /// </summary>
        public static string[] arrayFildNameVD = new string[] { "", "К.хода" };
        public static string[] arrayFildNameSPD = new string[] { "Скорость", "Сигнал" };
        public static string[] arrayFildNameLLS = new string[] { "УРТбак1", "УРТбак2", "УРТбак3", "УРТбак4", "УРТбак5", "УРТбак6", "УРТбак7", "УРТбак8", "УРТбак9", "УРТбак10", "УРТбак11", "УРТбак12", "УРТбак13", "УРТбак14" };
        public static string[] arrayFildNameTMR = new string[] { "Темп1", "Темп2", "Темп3", "Темп4", "Темп5", "Темп6", "Темп7", "Темп8", "Темп9" };
        public static string[] arrayFildNameRPM = new string[] { "Обороты" };
    }
}
