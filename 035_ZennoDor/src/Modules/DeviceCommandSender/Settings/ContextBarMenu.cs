/*
 * Concrete menu entry that always reports image index 0 and copies itself through Clone.
 */
using System;
using System.ComponentModel;

namespace ZennoDor.Modules.DeviceCommandSender.Settings
{
    public class ContextBarMenu : ContextBarItem, IContextBarMenu
    {
        public override int ImageIndex
        {
            get { return 0; }
        }        

        public ContextBarMenu()
        {
        }

        public ContextBarMenu(string caption, bool beginGroup) : base(caption, beginGroup)
        {
        }

        public override Object Clone()
        {
            // The constructor creates a new Guid, but the initializer overwrites it, so the copy
            // keeps the original's Id and ParentId.
            ContextBarMenu result = new ContextBarMenu(Caption, BeginGroup) {
                Id = this.Id,
                ParentId = this.ParentId,                
                Description = this.Description
            };
            return result;
        }
    }
}
