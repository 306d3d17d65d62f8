/*
 * Settable message definition with an ID, name, comment, content and four integer codes. Each
 * property reads and writes its own private field with no checks, so a new item holds Guid.Empty,
 * null strings and zero codes until assigned. GrpComSettings keeps an array of these in Messages.
 */
using System;

namespace AutoGRAPHSkywave
{
    public class MessageItem
    {
        private Guid _id;
        private string _name;
        private string _comment;
        private string _content;
        private int _category;
        private int _priority;
        private int _alertcode;
        private int _infotype;

        public Guid ID { get { return _id; } set { _id = value; } }

        public string Name { get { return _name; } set { _name = value; } }

        public string Comment { get { return _comment; } set { _comment = value; } }

        public string Content { get { return _content;} set { _content = value; } }

        public int Category { get { return _category; } set { _category = value; } }

        public int Priority { get { return _priority; } set { _priority = value; } }

        public int AlertCode { get { return _alertcode; } set { _alertcode = value; } }

        public int InfoType { get { return _infotype; } set { _infotype = value; } }
    }
}
