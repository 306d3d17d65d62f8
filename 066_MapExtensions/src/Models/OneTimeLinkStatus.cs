/*
 * Copies one stage module's image, caption, parameter and group flag into a status choice for the
 * one-time link editor.
 */
using AutoGRAPH.Extensions;
using System;

namespace Map.Extensions.Models
{
    public class OneTimeLinkStatus
    {
        public string Parameter { get; set; }

        public string Image { get; set; }

        public string Caption { get; set; }

        public bool IsGroup { get; set; }

        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public OneTimeLinkStatus() { }

        public OneTimeLinkStatus(StageModuleInfo p)
        {
            Image = p.Image;
            IsGroup = p.IsGroup;
            Caption = p.Caption;
            Parameter = p.Parameter;
        }
    }
}
