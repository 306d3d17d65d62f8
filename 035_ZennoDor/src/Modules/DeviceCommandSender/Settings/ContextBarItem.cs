/*
 * Abstract base for context bar entries, holding an id, a parent id, a caption, a description and
 * a flag that starts a group. Each setter returns early on an equal value and otherwise stores it
 * and raises PropertyChanged, so subscribers see only real changes. Subclasses supply the image
 * index and the copy logic.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace ZennoDor.Modules.DeviceCommandSender.Settings
{
    public abstract class ContextBarItem : IContextBarItem, INotifyPropertyChanged, ICloneable
    {
        private Guid mId;
        private Guid mParenId;
        private string mCaption;
        private string mDescription;
        private bool mBeginGroup;

        public event PropertyChangedEventHandler PropertyChanged;

        public Guid Id
        {
            get => mId;
            set
            {
                // Guids compare by value, so assigning the same id again raises no event.
                if (value.Equals(mId)) return;
                mId = value;
                OnPropertyChanged();
            }
        }

        public Guid ParentId
        {
            get => mParenId;
            set
            {
                if (value.Equals(mParenId)) return;
                mParenId = value;
                OnPropertyChanged();
            }
        }

        public string Caption
        {
            get => mCaption;
            set
            {
                // The string == operator compares contents, so an equal caption, or null over
                // null, raises no notification.
                if (value == mCaption) return;
                mCaption = value;
                OnPropertyChanged();
            }
        }

        public string Description
        {
            get => mDescription;
            set
            {
                if (value == mDescription) return;
                mDescription = value;
                OnPropertyChanged();
            }
        }

        public bool BeginGroup
        {
            get => mBeginGroup;
            set
            {
                if (value == mBeginGroup) return;
                mBeginGroup = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Every new item gets a fresh Guid; ParentId starts as Guid.Empty, which matches the
        /// default field value, so that setter returns without an event.
        /// </summary>
        public ContextBarItem()
        {
            Id = Guid.NewGuid();
            ParentId = Guid.Empty;
        }

        /// <summary>
        /// Chaining to this() sets the id and parent id before the caption and group flag.
        /// </summary>
        public ContextBarItem(string caption, bool beginGroup) : this()
        {
            Caption = caption;
            BeginGroup = beginGroup;
        }

        /// <summary>
        /// CallerMemberName fills in the calling property's name, e.g. "BeginGroup" when called
        /// from that setter.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // создадим копию для потокобезопасности
            PropertyChangedEventHandler onPropertyChanged = PropertyChanged;
            if (onPropertyChanged != null)
                onPropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public abstract int ImageIndex { get; }

        public abstract Object Clone();
    }
}
