/*
 * Holds notification text strings as Translatable public fields, each defaulting to its own field
 * name, for example UserJoined holds "UserJoined".
 */
using GarraTix;
namespace Web.Localization
{
    [Translatable]
     public class Notify
     {
          [Translatable]
          public string UserJoined = "UserJoined";
          [Translatable]
          public string UserLoggedOut = "UserLoggedOut";
          [Translatable]
          public string PressEnterToSend = "PressEnterToSend";
          [Translatable]
          public string UserIsOnline = "UserIsOnline";
          [Translatable]
          public string UserIsOffline = "UserIsOffline";
          [Translatable]
          public string MessageFrom = "MessageFrom";
          [Translatable]
          public string CommonChat = "CommonChat";


          /// <summary>
          /// Default is one shared instance whose fields remain writable, so a change made through
          /// it is seen by every reader.
          /// </summary>
          public static readonly Notify Default = new Notify();
     }
}
