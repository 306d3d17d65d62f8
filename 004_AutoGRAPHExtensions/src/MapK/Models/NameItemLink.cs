/*
 * Two small models: a name item that may carry a leading separator marker, and a fixed logo/link
 * pair.
 */
using DBLayer;
using Shared;
using System;

namespace MapK.Models
{
    public class NameItemLink : NameItemString
    {
        public bool IsSeparatorBefore { get; set; }

        public NameItemLink(string _ID, string _Name) : base( _ID, _Name)
        {
            // "|Help" becomes Name "Help" with IsSeparatorBefore true, and only one pipe is
            // stripped.
            if (Name.StartsWith("|"))
            {
                IsSeparatorBefore = true;
                Name = Name.Substring(1);
            }            
        }
    }

    public class CustomUpperLogo
    {
        public string Logo {get;}
        public string Link { get; }
        public CustomUpperLogo(string logo, string link)
        {
            Logo = logo;
            Link = link;
        }
    }
}
