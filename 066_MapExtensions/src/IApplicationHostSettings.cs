/*
 * Holds the application URL and rebuilds it from a base URI and home action.
 */
using System;

namespace Map.Extensions
{
    public interface IApplicationHostSettings 
    {
        string ApplicationUrl { get; set; }

        void UpdateApplicationUrl(Uri baseUri, string homeAction);
    }
}
