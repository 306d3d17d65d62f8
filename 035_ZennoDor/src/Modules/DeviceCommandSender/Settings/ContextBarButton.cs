/*
 * A context bar button that holds a commands string, raises a change notification only when that
 * string really changes, and can copy itself into a new button.
 */
namespace ZennoDor.Modules.DeviceCommandSender.Settings
{
    public class ContextBarButton : ContextBarItem, IContextBarButton
    {
        private string _commands;
        
        public override int ImageIndex => 1;

        public string Commands
        {
            get => _commands;
            set
            {
                // Assigning text equal to the current value raises no notification.
                if (_commands == value)
                    return;
                _commands = value;
                OnPropertyChanged(nameof(Commands));
            }
        }

        /// <summary>
        /// Copies only the properties listed here; anything else on the base item keeps its default
        /// in the clone.
        /// </summary>
        public override object Clone()
        {
            var clone = new ContextBarButton
            {
                Id = Id,
                ParentId = ParentId,
                Caption = Caption,
                Description = Description,
                BeginGroup = BeginGroup,
                Commands = Commands
            };
            return clone;
        }
    }
}
