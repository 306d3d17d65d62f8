/*
 * XML-mapped fault with an integer code read from "Fault" and text read from "FaultString".
 */
using System;
using System.Xml.Serialization;

namespace AutoGRAPHSkywave;

[Serializable]
public class Fault
{
    [XmlElement("Fault")]
    public int FaultCode;
    [XmlElement("FaultString")]
    public string FaultMessage;
}
