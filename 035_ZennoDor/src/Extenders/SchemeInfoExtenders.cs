/*
 * Reads the caption stored in a scheme's header text. SchemeStoreInfoHelper.CreateFrom turns the
 * header into a SchemeStoreInfo, and its Caption is returned either whole or resolved for one
 * language. Both caption paths go through the private GetSchemeCaption(string), and each level
 * turns a null result into null rather than dereferencing it.
 */
using GarraTix;
using ZennoDor.Helpers;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace ZennoDor.Extenders
{
    public static class SchemeInfoExtenders
    {
        public static string GetCaption(this SchemeInfo schemeInfo, string lang)
        {
            var caption = schemeInfo.GetCaption();
            if (caption == null)
                return null;
            return caption.get(null, lang);
        }

        public static StoreMultiCaption GetCaption(this SchemeInfo schemeInfo)
        {
            return GetSchemeCaption(schemeInfo.Header);
        }

        public static string GetSchemeCaption(string header, string lang)
        {
            var caption = GetSchemeCaption(header);
            if (caption == null)
                return null;
            return caption.get(null, lang);
        }

        private static StoreMultiCaption GetSchemeCaption(string header)
        {
            var schemeStoreInfo = SchemeStoreInfoHelper.CreateFrom(header);
            if (schemeStoreInfo == null)
                return null;

            return schemeStoreInfo.Caption;
        }

        /// <summary>
        /// Unlike the caption methods, this hands back whatever CreateFrom returns, with no null
        /// check of its own.
        /// </summary>
        public static SchemeStoreInfo GetSchemeStoreInfo(this SchemeInfo schemeInfo)
        {
            return SchemeStoreInfoHelper.CreateFrom(schemeInfo.Header);
        }
    }
}
