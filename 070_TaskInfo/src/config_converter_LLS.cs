/*
 * Defines the serializable configuration for one LLS sensor. It covers the use flag, address, poll
 * interval, filter bounds and a calibration table of measure/ADC pairs. ConfigInterfaceRs485
 * carries arrays of ConfigLls.
 */
using System;

namespace TaskInfo
{
    [Serializable]
    public class TareLlsParam
    {
        /// <summary>
        /// XmlSerializer requires this empty constructor to rebuild table rows.
        /// </summary>
        public TareLlsParam()
        {
        }

        public TareLlsParam(double Measure, int ADC) {
            this.Measure = Measure;
            this.ADC = ADC;
        }

        public Double Measure { set; get; }

        public int ADC { set; get; }
    }

    [Serializable]
    public class FltrLlsParam
    {
        public int min = 0;
        /// <summary>
        /// The default bounds are 0 and 4095 unless the XML supplies others.
        /// </summary>
        public int max = 4095;
        public Boolean IsPolynomial = false;
        public FltrLlsParam() { }

    }

    [Serializable]
    public class ConfigLls
    {
        public Boolean IsUse = false;
        public int address;
        public int interval = 3000;//интервал опроса
        /// <summary>
        /// Both of these fields are null until assigned or deserialized, so code reading them must
        /// handle null.
        /// </summary>
        public FltrLlsParam fltrLlsParam;
        public TareLlsParam[] tareLlsParam;
    }
}
