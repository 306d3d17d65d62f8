using System.Globalization;
using System.Resources;

namespace AutoGraphReports.Properties
{
    /// <summary>
    /// The reports module's string resources that the task form reads by name.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("AutoGraphReports.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string AddSheduledTaskForm_str_Add => ResourceManager.GetString("AddSheduledTaskForm_str_Add", Culture);
        internal static string AddSheduledTaskForm_str_Edit => ResourceManager.GetString("AddSheduledTaskForm_str_Edit", Culture);
        internal static string AddSheduledTaskForm_str_AddNewTask => ResourceManager.GetString("AddSheduledTaskForm_str_AddNewTask", Culture);
        internal static string AddSheduledTaskForm_str_EditTask => ResourceManager.GetString("AddSheduledTaskForm_str_EditTask", Culture);
        internal static string AddSheduledTaskForm_str_TaskIncorrect => ResourceManager.GetString("AddSheduledTaskForm_str_TaskIncorrect", Culture);
        internal static string AddSheduledTaskForm_str_Error => ResourceManager.GetString("AddSheduledTaskForm_str_Error", Culture);
        internal static string AddSheduledTaskForm_str_CantCreateExportDir => ResourceManager.GetString("AddSheduledTaskForm_str_CantCreateExportDir", Culture);
        internal static string AddSheduledTaskForm_str_Confirmation => ResourceManager.GetString("AddSheduledTaskForm_str_Confirmation", Culture);
        internal static string AddSheduledTaskForm_str_AreYouSure => ResourceManager.GetString("AddSheduledTaskForm_str_AreYouSure", Culture);
    }
}
