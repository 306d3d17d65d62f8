/*
 * Activity kind flags; ALL is 15, which is the four single flags OR-ed together (1|2|4|8).
 */
namespace Map.Extensions.Models
{
    using System;

    [Flags]
    public enum UserActivityItemType
    {
        Normal = 1,

        Settings = 2,

        Mobile = 4,

        Service = 8,

        ALL = 15
    }
}
