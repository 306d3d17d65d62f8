/*
 * Models for sending device commands. SendModelPost is the posted request. SendModel adds what the
 * form needs to display: every command kind, the commands available in the given locale, and the
 * car tree the user may pick targets from.
 */
using GarraTix.Classes;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using DBLayer;
using DBLayer.Interfaces;
using DeviceCommands;
using Map.Extensions.Builders;
using Map.Extensions.Extenders;
using System;
using System.Linq;

namespace Map.Extensions.Models
{
    /// <summary>
    /// Posted command request; Values are the command arguments and PelriMex are the target cars.
    /// </summary>
    public class SendModelPost
    {
        public int ID { get; set; }


        public DeviceCommandType CommandID { get; set; }

        public string[] Values { get; set; }
        public int[] PelriMex { get; set; }
        public int Timeout { get; set; }
    }

    public class SendModel : SendModelPost
    {
        public NameItem[] CommandKinds { get; }
        public DeviceCommand[] Commands { get; }
        public JTreeItem[] Cars { get; }
        public int IDCAR { get; }

        public SendModel(DBStorage stg, int id, int idcar, bool hideNumber, IUserInfo currentUser, IGlobalSettings settings, IDeviceCommandManager deviceCommandManager, GarraTix.ILocale locale)
        {
            ID = id;
            IDCAR = idcar;
            // Each DeviceCommandKind value becomes an item holding its numeric value and its enum
            // name.
            CommandKinds = Enum.GetValues(typeof(DeviceCommandKind)).OfType<DeviceCommandKind>().Select(p => new NameItem((int)p, p.ToString())).ToArray();
            Commands = deviceCommandManager.GetAvailableCommands(locale).Values.ToArray();
            // Car icons are 24px, tree properties are built only for element nodes and are null
            // for groups, and sorting follows the user's sort type. Cars are limited to the
            // allowed list only while the user's restriction period is on; otherwise no filter is
            // passed.
            Cars = new TreeItemsBuilder<DBCar>(stg, id
                , it => Map.Extensions.Extenders.ImageUrl.CarImage(settings.GetImage(GarraTix.ElementType.Car, it.UID), 24)
                , it => it.Type == GarraTix.GroupNodeType.Element ? settings.TreePropertiesDevice<TreePropertiesItem>(it.UID, hideNumber) : null
                , JTreeItemFactory.GetComparer(currentUser.SortType)
            ).Build(userRestrictions: currentUser.Restrictions.PeriodOn ? currentUser.Restrictions.AllowedCars : null);
        }
    }
}
