namespace TaskInfo
{
    using System;
    using System.Linq;
    using System.Text;
    using System.Xml.Serialization;

    public class ConfigDeviceParam
    {
        //----------------------------------pelrimex control commands

        /// <summary>
        /// установить 1 адрес и порт сервера
        /// </summary>
        public const string constAGNSERVER1 = "$AGNSERVER1";

        /// <summary>
        /// получить 1 адрес и порт сервера
        /// </summary>
        public const string constAGNGETSERVER1 = "$AGNGETSERVER1";

        /// <summary>
        /// установить 1 настройки APN и логин / пароль (если есть)
        /// </summary>
        public const string constAGNAPN1 = "$AGNAPN1";

        /// <summary>
        /// получить 1 настройки APN и логин / пароль (если есть)
        /// </summary>
        public const string constAGNGETAPN1 = "$AGNGETAPN1";

        /// <summary>
        /// сохранить текущие настройки в постоянную память
        /// </summary>
        public const string constAGNSAVECONFIG = "$AGNSAVECONFIG";

        /// <summary>
        /// установить режим выкл / вкл питания GSM-модема
        /// </summary>
        public const string constAGNMODEMPOWER = "$AGNMODEMPOWER";

        /// <summary>
        /// получить режим выкл / вкл питания GSM-модема
        /// </summary>
        public const string constAGNGETMODEMPOWER = "$AGNGETMODEMPOWER";

        /// <summary>
        /// установить 1 код SIM-карты
        /// </summary>
        public const string constAGNSIMPIN1 = "$AGNSIMPIN1";

        /// <summary>
        /// получить 1 код SIM-карты
        /// </summary>
        public const string constAGNGETSIMPIN1 = "$AGNGETSIMPIN1";

        /// <summary>
        /// установить логирование архива
        /// </summary>
        public const string constAGNLOG = "$AGNLOG";

        /// <summary>
        /// получить настройки логирования архива
        /// </summary>
        public const string constAGNGETLOG = "$AGNGETLOG";

        /// <summary>
        /// получить архив сообщений
        /// </summary>
        public const string constAGNGETMESSAGELOG = "$AGNGETMESSAGELOG";

        /// <summary>
        /// получить список архивов сообщений
        /// </summary>
        public const string constAGNGETMESSAGELISTLOG = "$AGNGETMESSAGELISTLOG";

        /// <summary>
        /// получить архив сообщений RS-485
        /// </summary>
        public const string constAGNGETRS485LOG = "$AGNGETRS485LOG";

        /// <summary>
        /// получить список архивов сообщений RS-485
        /// </summary>
        public const string constAGNGETRS485LISTLOG = "$AGNGETRS485LISTLOG";

        /// <summary>
        /// получить архив сообщений 1Wire
        /// </summary>
        public const string constAGNGET1WIRELOG = "$AGNGET1WIRELOG";

        /// <summary>
        /// получить список архивов сообщений 1Wire
        /// </summary>
        public const string constAGNGET1WIRELISTLOG = "$AGNGET1WIRELISTLOG";

        /// <summary>
        /// получить архив сообщений output (общий)
        /// </summary>
        public const string constAGNGETCOMMONLOG = "$AGNGETCOMMONLOG";

        /// <summary>
        /// получить список архивов сообщений output
        /// </summary>
        public const string constAGNGETCOMMONLISTLOG = "$AGNGETCOMMONLISTLOG";

        /// <summary>
        /// получить архив звонков
        /// </summary>
        public const string constAGNGETCALLLOG = "$AGNGETCALLLOG";

        /// <summary>
        /// получить список архивов звонков
        /// </summary>
        public const string constAGNGETCALLLISTLOG = "$AGNGETCALLLISTLOG";

        /// <summary>
        /// получить архив данных GPS модуля внутреннего
        /// </summary>
        public const string constAGNGETGPSLOG = "$AGNGETGPSLOG";

        /// <summary>
        /// получить список архивов данных GPS модуля внутреннего
        /// </summary>
        public const string constAGNGETGPSLISTLOG = "$AGNGETGPSLISTLOG";

        /// <summary>
        /// получить архив данных GPS модуля внешнего
        /// </summary>
        public const string constAGNGETGPSEXTLOG = "$AGNGETGPSEXTLOG";

        /// <summary>
        /// получить архив CAN
        /// </summary>
        public const string constAGNGETCANLOG = "$AGNGETCANLOG";

        /// <summary>
        /// получить список архивов CAN
        /// </summary>
        public const string constAGNGETCANLISTLOG = "$AGNGETCANLISTLOG";

        /// <summary>
        /// получить список архивов данных GPS модуля внешнего
        /// </summary>
        public const string constAGNGETGPSEXTLISTLOG = "$AGNGETGPSEXTLISTLOG";

        /// <summary>
        /// получить архив вызовов GSM
        /// </summary>
        public const string constAGNGETGSMLOG = "$AGNGETGSMLOG";

        /// <summary>
        /// получить список архивов вызовов GSM
        /// </summary>
        public const string constAGNGETGSMLISTLOG = "$AGNGETGSMLISTLOG";

        /// <summary>
        /// установить пароль доступа к настройкам
        /// </summary>
        public const string constAGNSETPASSWORDSETTINGS = "$AGNSETPASSWORDSETTINGS";

        /// <summary>
        /// сбросить настройки устройства к заводским при неудачном подключении к серверу
        /// </summary>
        public const string constAGNRESETPASSWORDSETTINGS = "$AGNRESETPASSWORDSETTINGS";

        /// <summary>
        /// получить версию и серийный номер устройства
        /// </summary>
        public const string constAGNGETVERSIONSERIAL = "$AGNGETVERSIONSERIAL";

        /// <summary>
        /// установить телефонную книгу
        /// </summary>
        public const string constAGNSETPHONEBOOK = "$SETPHONEBOOK";

        /// <summary>
        /// получить телефонную книгу
        /// </summary>
        public const string constAGNGETPHONEBOOK = "$AGNGETPHONEBOOK";

        /// <summary>
        /// получить скриншот экрана монитора 
        /// </summary>
        public const string constAGNGETSCREENSHOT = "$AGNGETSCREENSHOT";

        /// <summary>
        /// перезагрузка подсистемы устройства 
        /// </summary>
        public const string constAGNRESETDEVICE = "$AGNRESETDEVICE";

        /// <summary>
        /// установить содержмиое GSM
        /// </summary>
        public const string constAGNGSMCONTENT = "$AGNGSMCONTENT";

        /// <summary>
        /// получить содержмиое GSM
        /// </summary>
        public const string constAGNGETGSMCONTENT = "$AGNGETGSMCONTENT";

        /// <summary>
        /// установить конфигурацию LLS8
        /// </summary>
        public const string constAGNSETCONFIGLLS8 = "$AGNSETLLS8";

        /// <summary>
        /// получить конфигурацию LLS8
        /// </summary>
        public const string constAGNGETCONFIGLLS8 = "$AGNGETCONFIGLLS8";

        /// <summary>
        ///  получить раздел LLS8
        /// </summary>
        public const string constAGNGETLLS8 = "$AGNGETLLS8";

        /// <summary>
        ///  установить конфигурацию главной страницы 1
        /// </summary>
        public const string constAGNSETMAINSCREEN1 = "$AGNSETMAINSCREEN1";

        /// <summary>
        ///  получить конфигурацию главной страницы 1
        /// </summary>
        public const string constAGNGETMAINSCREEN1 = "$AGNGETMAINSCREEN1";

        /// <summary>
        ///установить конфигурацию страницы состояния запросов
        /// </summary>
        public const string constAGNSETSTATUSSCREEN = "$AGNSETSTATUSSCREEN";

        /// <summary>
        ///получить конфигурацию страницы состояния запросов
        /// </summary>
        public const string constAGNGETSTATUSSCREEN = "$AGNGETSTATUSSCREEN";

        /// <summary>
        ///получить конфигурацию страницы настроек интерфейса 1Wire
        /// </summary>
        public const string constAGNGET1WIREADDRESS = "$AGNGET1WIREADDRESS";

        /// <summary>
        ///установить конфигурацию страницы настроек интерфейса 1Wire
        /// </summary>
        public const string constAGNSET1WIREADDRESS = "$AGNSET1WIREADDRESS";

        /// <summary>
        /// получить список адресов 1Wire
        /// </summary>
        public const string constAGNREAD1WIREADDRESS = "$AGNREAD1WIREADDRESS";

        /// <summary>
        /// получить 1Wire
        /// </summary>
        public const string constAGNGETTERM1WIRE8 = "$AGNGETTERM1WIRE8";

        /// <summary>
        /// установить общие настройки устройства
        /// </summary>
        public const string constAGNSETGENERALDEVICESETTINGS = "$AGNSETGENERALDEVICESETTINGS";

        /// <summary>
        /// получить общие настройки устройства 
        /// </summary>
        public const string constAGNGETGENERALDEVICESETTINGS = "$AGNGETGENERALDEVICESETTINGS";

        /// <summary>
        ///установить режим interface RS232
        /// </summary>
        public const string constAGNSETRS232MODE = "$AGNSETRS232MODE";

        /// <summary>
        ///получить режим interface RS232
        /// </summary>
        public const string constAGNGETRS232MODE = "$AGNGETRS232MODE";

        /// <summary>
        /// получить конфигурацию интерфейса CAN
        /// </summary>
        public const string constAGNGETCONFIGCAN = "$AGNGETCONFIGCAN";

        /// <summary>
        /// установить конфигурацию интерфейса CAN
        /// </summary>
        public const string constAGNSETCONFIGCAN = "$AGNSETCONFIGCAN";



        //----------------------------------формируем строки 
        //string passwordSettings - пароль устройства (макс 15 цифр. или лат букв)

        /// <summary>
        /// задать адрес и порт 1-ого сервера 
        /// </summary>
        /// <param name="passwordSettings"></param>
        /// <param name="urlSerever"></param>
        /// <param name="portSerever"></param>
        /// <returns>строку серевера</returns>
        //$AGNSERVER1,password, URL, port, CRC, END
        //пример строки:$AGNSERVER1,Elviria13211,203.0.113.24,9932,45241,\r
        public static string GetServer1Gonfig(string passwordSettings, string urlSerever, int portSerever)
        {
            return constAGNSERVER1 + ',' + passwordSettings + ',' + urlSerever + ',' + portSerever.ToString() + ",1111,\r";
        }

        /// <summary>
        ///получить конфигурацию 1-ого сервера 
        /// </summary>
        /// <param name="passwordSettings"></param>
        /// <returns></returns>
        public static string GetServer1Gonfig(string passwordSettings)
        {
            return constAGNGETSERVER1 + ',' + passwordSettings + ",1111," + '\r';
        }

        //-----------------------------------------------------------------------
        /// <summary>
        /// задать конфигурацию 1 сотового оператора
        /// </summary>
        /// <param name="passwordSettings"></param>
        /// <param name="apn"></param>
        /// <param name="name"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        //$AGNAPN1,password, APN, login, Password, CRC, END
        //пример строки:$ AGNAPN1,Elviria13211,internet.kyivstar.net,,,45146,\r
        public static string GetApn1Gonfig(string passwordSettings, string apn, string name, string password)
        {
            return constAGNAPN1 + ',' + passwordSettings + ',' + apn + ',' + name + ',' + password + ",1111," + '\r';
        }
        /// <summary>
        /// получить конфигурацию 1 сотового оператора
        /// </summary>
        /// <param name="passwordSettings"></param>
        /// <returns></returns>
        public static string GetApn1Gonfig(string passwordSettings)
        {
            return constAGNGETAPN1 + ',' + passwordSettings + ",1111," + '\r';
        }
        /// <summary>
        /// сохранить конфигурацию в энергонезависимую память 
        /// </summary>
        /// <param name="passwordSettings"></param>
        /// <returns></returns>
        //$AGNSAVECONFIG,password, CRC, END
        //пример строки: $AGNSAVECONFIG,Elviria13211,11112,\r
        public static string GetSaveGonfig(string passwordSettings)
        {
            return constAGNSAVECONFIG + ',' + passwordSettings + ",1111," + '\r';
        }
        //-----------------------------------------------------------------------

        /// <summary>
        ///установить режим выкл / вкл питания GSM-модема
        /// </summary>
        /// <param name="passwordSettings"></param>
        /// <param name="IsGsm"></param>
        /// <param name="IsUseGsm"></param>
        /// <returns></returns>
        //$AGNMODEMPOWER,password,IsGsm,IsUseGsm,CRC,END
        //пример строки: $AGNMODEMPOWER,Elviria13211,True,True,11112,\r
        public static string GetModemPowerGonfig(string passwordSettings, bool IsGsm, bool IsUseGsm)
        {
            return constAGNMODEMPOWER + ',' + passwordSettings + ',' + IsGsm.ToString() + ',' + IsUseGsm.ToString() + ",1111," + '\r';
        }

        /// <summary>
        /// получить режим выкл / вкл питания GSM-модема
        /// </summary>
        /// <param name="passwordSettings"></param>
        /// <returns></returns>
        public static string GetModemPowerGonfig(string passwordSettings)
        {
            return constAGNGETMODEMPOWER + ',' + passwordSettings + ",0000," + '\r';
        }

        //-----------------------------------------------------------------------
        /// <summary>
        /// установить пин код 
        /// </summary>
        /// <param name="passwordSettings"></param>
        /// <param name="pin"></param>
        /// <returns></returns>
        //$AGNSIMPIN1,password, PIN_155-157, CRC, END
        //пример строки: $AGNSIMPIN1,Elviria13211,1234,45259,\r
        public static string GetSimPin1Gonfig(string passwordSettings, string pin)
        {
            return constAGNSIMPIN1 + ',' + passwordSettings + ',' + pin + ",1111," + '\r';
        }

        /// <summary>
        /// получить ПИН
        /// </summary>
        /// <param name="passwordSettings"></param>
        /// <returns></returns>
        //$AGNGETSIMPIN1,password,CRC,END
        public static string GetSimPin1Gonfig(string passwordSettings)
        {
            return constAGNGETSIMPIN1 + ',' + passwordSettings + ",7777," + '\r';
        }
        //-----------------------------------------------------------------------

        /// <summary>
        /// установить логирование архива
        /// </summary>
        /// <param name="passwordSettings"></param>
        /// <param name="IsLogPosts"></param>
        /// <param name="IsLogGpsInside"></param>
        /// <param name="IsLogGsm"></param>
        /// <param name="IsLogCall"></param>
        /// <param name="IsLogRs485"></param>
        /// <param name="IsLog1Wire"></param>
        /// <param name="IsLogGpsExternal"></param>
        /// <param name="IsLogCan"></param>
        /// <returns></returns>
        //$AGNLOG,password, LOG_POST, LOGGPS, LOGGSM, LOGCALL, LOGRS45, LOG1WIRE, CRC, END
        //пример строки: $AGNLOG,Elviria13211,False,True,True,True,False,123123,\r
        public static string GetLogGonfig(string passwordSettings, bool IsLogPosts, bool IsLogGpsInside,
                                      bool IsLogGsm, bool IsLogCall, bool IsLogRs485, bool IsLog1Wire,
                                      bool IsLogGpsExternal, bool IsLogCan
            )
        {
            return constAGNLOG + ',' + passwordSettings + ',' + IsLogPosts.ToString() + ',' + IsLogGpsInside.ToString() + ',' +
                                                            IsLogGsm.ToString() + ',' + IsLogCall.ToString() + ',' +
                                                            IsLogRs485.ToString() + ',' + IsLog1Wire.ToString() + ',' +
                                                            IsLogGpsExternal.ToString() + ',' + IsLogCan.ToString() + ',' + "\r";
        }

        /// <summary>
        /// получить настройки логирования архива
        /// </summary>
        /// <param name="passwordSettings"></param>
        /// <returns></returns>
        //$AGNGETLOG,password,CRC,END
        public static string GetLogGonfig(string passwordSettings)
        {
            return constAGNGETLOG + ',' + passwordSettings + ",0000," + '\r';
        }
        //-----------------------------------------------------------------------

        /// <summary>
        /// установить телефонную книгу
        /// </summary>
        /// <param name="passwordSettings"></param>
        /// <param name="IsOutputCall"></param>
        /// <param name="IsRandomNumber"></param>
        /// <param name="arrayItemPhoneBook"></param>
        /// <returns></returns>
        //$AGNSETPHONEBOOK, password, Serialize(CommonPhoneBook), CRC, END
        public static string GetPhoneBookGonfig(string passwordSettings, bool IsOutputCall, bool IsRandomNumber,
                                                ItemPhoneBook[] arrayItemPhoneBook)
        {
            CommonPhoneBook commonPhoneBook = new CommonPhoneBook(IsOutputCall, IsRandomNumber, arrayItemPhoneBook);

            return constAGNSETPHONEBOOK + ',' + passwordSettings + ',' + CommonPhoneBook.Serialize(commonPhoneBook) +
                ",1111," + '\r';
        }

        /// <summary>
        /// получить телефонную книгу
        /// </summary>
        /// <param name="passwordSettings"></param>
        /// <returns></returns>
        //$AGNGETPHONEBOOK,password,CRC,END
        //пример: $AGNGETPHONEBOOK,Elviria13211,1239,\r
        public static string GetPhoneBookGonfig(string passwordSettings)
        {
            return constAGNGETPHONEBOOK + ',' + passwordSettings + ",1111" + '\r';
        }
        //-----------------------------------------------------------------------

        /// <summary>
        /// установить содержимое GSM
        /// </summary>
        /// <param name="passwordSettings"></param>
        /// <param name="IsLoadTile"></param>
        /// <param name="IsLoadRoute"></param>
        /// <param name="IsLoadGsmLoc"></param>
        /// <param name="apiKeyYandexLoc"></param>
        /// <param name="IsLoadLocToYandex"></param>
        /// <returns></returns>
        //$AGNGSMCONTENT,password,IsLoadTile,IsLoadRoute,IsLoadGsmLoc,YandexKeyLoc,isLoadLocToYandex,CRC,END
        ///$AGNGSMCONTENT,Elviria13211,True,True,True,ApiKey1,True,11112,\r
        public static string GetGsmContentGonfig(string passwordSettings, bool IsLoadTile, bool IsLoadRoute,
                                                      bool IsLoadGsmLoc, string apiKeyYandexLoc,
                                                     bool IsLoadLocToYandex)
        {
            string yandexKeyLocBase64 = string.Empty;
            if (!string.IsNullOrEmpty(apiKeyYandexLoc))
            {
                yandexKeyLocBase64 = Convert.ToBase64String(Encoding.Unicode.GetBytes(apiKeyYandexLoc));
            }
            return constAGNGSMCONTENT + ',' + passwordSettings + ',' + IsLoadTile.ToString() + ',' +
                                                                           IsLoadRoute.ToString() + ',' +
                                                                           IsLoadGsmLoc.ToString() + ',' +
                                                                           yandexKeyLocBase64 + ',' +

                                                 IsLoadLocToYandex.ToString() + ",1111," + '\r';
        }

        /// <summary>
        /// получить содержимое GSM
        /// </summary>
        /// <param name="passwordSettings"></param>
        /// <returns></returns>
        //$AGNGETGSMCONTENT,password,CRC,END
        public static string GetGsmContentGonfig(string passwordSettings)
        {
            return constAGNGETGSMCONTENT + ',' + passwordSettings + ",9999" + '\r';
        }
        //-----------------------------------------------------------

        /// <summary>
        /// установить конфигурацию LLS8
        /// </summary>
        /// <param name="passwordSettings"></param>
        /// <param name="configInterfaceRs485"></param>
        /// <returns></returns>
        //$AGNSETCONFIGLLS8,password,CRC,END
        public static string GetLlsGonfig(string passwordSettings, ConfigInterfaceRs485 configInterfaceRs485)
        {
            return constAGNSETCONFIGLLS8 + ',' + passwordSettings + ',' +
                                                ConfigInterfaceRs485.Serialize(configInterfaceRs485) + ",1111" + '\r';
        }

        //$AGNGETCONFIGLLS8,password,CRC,END
        public static string GetLlsGonfig(string passwordSettings)
        {
            return constAGNGETCONFIGLLS8 + ',' + passwordSettings + ",8888" + '\r';
        }

        //-----------------------------------------------------------
        /// <summary>
        /// установить конфигурацию интерфейса CAN
        /// </summary>
        /// <param name="passwordSettings"></param>
        /// <param name="configInterfaceCan"></param>
        /// <returns></returns>
        //$AGNSETCONFIGCAN,password,CRC,END
        public static string GetCanGonfig(string passwordSettings, ConfigInterfaceCan configInterfaceCan)
        {
            return constAGNSETCONFIGCAN + ',' + passwordSettings + ',' +
                                                ConfigInterfaceCan.Serialize(configInterfaceCan) + ",1111" + '\r';
        }
        /// <summary>
        /// получить конфигурацию интерфейса CAN
        /// </summary>
        /// <param name="passwordSettings"></param>
        /// <returns></returns>
        //$AGNGETCONFIGCAN,password,CRC,END
        public static string GetCanGonfig(string passwordSettings)
        {
            return constAGNGETCONFIGCAN + ',' + passwordSettings + ",8888" + '\r';
        }
        //-----------------------------------------------------------

        /// <summary>
        /// установить конфигурацию главной страницы 1
        /// </summary>
        /// <param name="passwordSettings"></param>
        /// <param name="indicatorsScreenParamMain"></param>
        /// <returns></returns>
        //$AGNSETMAINSCREEN1,password,IndicatorsScreenParamMain,CRC,END
        public static string GetMainScreen1Gonfig(string passwordSettings, IndicatorsScreenParamMain indicatorsScreenParamMain)
        {
            return constAGNSETMAINSCREEN1 + ',' + passwordSettings + ',' + IndicatorsScreenParamMain.Serialize(indicatorsScreenParamMain) +
                                                 ",1111" + '\r';
        }

        /// <summary>
        ///получить конфигурацию главной страницы 1
        /// </summary>
        /// <param name="passwordSettings"></param>
        /// <returns></returns>
        //$AGNGETMAINSCREEN1,password,CRC,END
        public static string GetMainScreen1Gonfig(string passwordSettings)
        {
            return constAGNGETMAINSCREEN1 + ',' + passwordSettings + ",7777" + '\r';
        }

        //-----------------------------------------------------------

        /// <summary>
        ///установить конфигурацию страницы состояния запросов
        /// </summary>
        /// <param name="passwordSettings"></param>
        /// <param name="typeStatusList"></param>
        /// <param name="IsSendDataChangeStatus"></param>
        /// <returns></returns>
        //$AGNSETSTATUSSCREEN,password,TypeStatusList,CRC,END
        public static string GetStatusScreenGonfig(string passwordSettings, TypeStatusList typeStatusList, bool IsSendDataChangeStatus)
        {
            return constAGNSETSTATUSSCREEN + ',' + passwordSettings + ',' + ((int)typeStatusList).ToString() + ',' +
                                                  IsSendDataChangeStatus.ToString() + ",5555" + '\r';
        }
        //------------------------------
        /// <summary>
        ///получить конфигурацию страницы состояния запросов
        /// </summary>
        /// <param name="passwordSettings"></param>
        /// <returns></returns>
        //$AGNGETSTATUSSCREEN,password,CRC,END
        public static string GetStatusScreenGonfig(string passwordSettings)
        {
            return constAGNGETSTATUSSCREEN + ',' + passwordSettings + ",8888" + '\r';
        }
        //-----------------------------------------------------------
        /// <summary>
        ///получить конфигурацию страницы настроек интерфейса 1Wire
        /// </summary>
        /// <param name="passwordSettings"></param>
        /// <returns></returns>
        //$AGNGET1WIREADDRESS,password,CRC,END
        public static string Get1WireAddress(string passwordSettings)
        {
            return constAGNGET1WIREADDRESS + ',' + passwordSettings + ",8888" + '\r';
        }
        /// <summary>
        ///установить конфигурацию страницы настроек интерфейса 1Wire
        /// </summary>
        /// <param name="passwordSettings"></param>
        /// <returns></returns>
        //$AGNSET1WIREADDRESS,password,ConfigInterface1Wire,CRC,END
        public static string Set1WireAddress(string passwordSettings, bool IsOneThermometer, Config1Wire[] arrayConfig1Wire,
            bool IsReadAnyIButton, Config1Wire[] arrayIButton)
        {
            ConfigInterface1Wire configInterface1Wire = new ConfigInterface1Wire()
            {
                IsOneThermometer = IsOneThermometer,
                arrayConfig1Wire = arrayConfig1Wire,
                IsReadAnyIButton = IsReadAnyIButton,
                arrayIButton = arrayIButton
            };
            return constAGNSET1WIREADDRESS + ',' + passwordSettings + ',' +
                ConfigInterface1Wire.Serialize(configInterface1Wire) + ",8888" + '\r';
        }

        public static string Set1WireAddress(string passwordSettings)
        {
            return "" + passwordSettings + "";
        }

        //-----------------------------------------------------------

        public static byte[] HexStringToBytes(string hex)
        {
            try
            {
                return Enumerable.Range(0, hex.Length)
                                 .Where(x => x % 2 == 0)
                                 .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                                 .ToArray();
            }
            catch
            { return null; }
        }

        public static string BytesToHexString(byte[] ba)
        {
            StringBuilder hex = new StringBuilder(ba.Length * 2);
            foreach (byte b in ba)
                hex.AppendFormat("{0:x2}", b);
            return hex.ToString();
        }

        //-----------------------------------------------------------
        //$AGNSETGENERALDEVICESETTINGS,password,allowPossibilityDeviceShutdown,IsDeletePosts,IsDeleteTasks,CRC,END
        //пример
        //$AGNSETGENERALDEVICESETTINGS,Elviria13211,True,False,True,42500
        public static string GetConfigGeneralDeviceSettings(string passwordSettings, bool allowPossibilityDeviceShutdown,
            bool IsDeletePosts, bool IsDeleteTasks, bool IsAlertIButton, int IntervalAlertIButton)
        {
            return constAGNSETGENERALDEVICESETTINGS + ',' + passwordSettings + ',' + allowPossibilityDeviceShutdown.ToString() + 
                                                                                ',' + IsDeletePosts.ToString() +
                                                                                ',' + IsDeleteTasks.ToString() +
                                                                                ',' + IsAlertIButton.ToString() +
                                                                                ',' + IntervalAlertIButton.ToString() +
                                                  ",1111" + '\r';
        }

        //$AGNGETGENERALDEVICESETTINGS,password,CRC,END

        public static string GetConfigGeneralDeviceSettings(string passwordSettings)
        {
            return constAGNGETGENERALDEVICESETTINGS + ',' + passwordSettings + ",7777" + '\r';
        }


        //-----------------------------------------------------------
        //$AGNSETRS232MODE,password,BaudRateRS232, TypeRS232Mode,FormatRS232 ,CRC,END
        public static string GetModeRs232(string passwordSettings,
                                          int BaudRateRS232, TypeRS232Mode typeRS232Mode, int FormatRS232)
        {
            ConfigInterfaceRs232 сonfigInterfaceRs232 = new ConfigInterfaceRs232()
            {
                BaudRateRS232 = BaudRateRS232, typeRS232Mode = typeRS232Mode,
                FormatRS232 = FormatRS232
            };
            return constAGNSETRS232MODE + ',' + passwordSettings + ',' +
                                     ConfigInterfaceRs232.Serialize(сonfigInterfaceRs232) +
                                                  ",1111" + '\r';
        }
        //-----------------------------------------------------------
        //$AGNGETRS232MODE,password,CRC,END
        //пример $AGNGETRS232MODE,Elviria13211,42215,
        public static string GetModeRs232(string passwordSettings)
        {
            return constAGNGETRS232MODE + ',' + passwordSettings + ",8888" + '\r';
        }



    }


}
