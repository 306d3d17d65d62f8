/*
 * Reads one INI file's login, password, UID and Setup-section values into read-only fields when
 * the object is constructed. App settings supply the main section name and its key names, while
 * the Setup key names are fixed in the code.
 */
using System;
using System.Configuration;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using BrariNo;

namespace CLConverter
{
  internal class CLInfo
  {
    static readonly MD5 md = MD5.Create();
    internal readonly Guid UID;
    internal readonly string UserLogin;
    internal readonly string UserPass;
    internal readonly string SetupAddress;
    internal readonly string SetupName;
    internal readonly string SetupContacts;

    static readonly string SECTION_NAME = ConfigurationManager.AppSettings["CLIniDefault"];
    static readonly string SECTION_SETUP = "Setup";
    static readonly string PARM_USERLOGIN = ConfigurationManager.AppSettings["CLIniUserLogin"];
    static readonly string PARM_USERPASS = ConfigurationManager.AppSettings["CLIniUserPass"];
    static readonly string PARM_UID = ConfigurationManager.AppSettings["CLIniUID"];


    internal CLInfo(string fullName)
    {
      string fn = Path.GetFileNameWithoutExtension(fullName).ToLower();
      IniFile iniFile = new IniFile(fullName);
      UserLogin = iniFile.Read(SECTION_NAME, PARM_USERLOGIN);
      UserPass = iniFile.Read(SECTION_NAME, PARM_USERPASS);
      string iUID = iniFile.Read(SECTION_NAME, PARM_UID);
      // A UID written in the file must parse as a Guid, or the constructor throws. Without one,
      // the 16-byte MD5 of the lowercased file name without extension becomes the Guid, so
      // 'C:\in\Truck01.ini' and 'truck01.cfg' get the same UID on every run.
      UID = !string.IsNullOrEmpty(iUID) ? Guid.Parse(iUID) : new Guid(md.ComputeHash(Encoding.Default.GetBytes(fn)));
      SetupAddress = iniFile.Read(SECTION_SETUP, "Address");
      SetupName = iniFile.Read(SECTION_SETUP, "Name");
      SetupContacts = iniFile.Read(SECTION_SETUP, "Contacts");
    }
  }
}
