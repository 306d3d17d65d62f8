/*
 * Plain data for one device command: its name, description, a format string and the array of
 * parameter definitions that belong to it.
 */
using ZennoDor.Modules.DeviceCommandSender.Commands.Parameters;

namespace ZennoDor.Modules.DeviceCommandSender.Commands
{
    public class Command
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public string Format { get; set; }

        public ParameterBase[] Parameters { get; set; }
    }
}
