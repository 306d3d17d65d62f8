/*
 * Event data for GoToNextElement, carrying one start element that is fixed at construction and
 * exposed read-only. A null element is not rejected.
 */
using System;
using System.Buffers;

namespace ZennoDor.UI.StartForm
{
    public class StartElementEventArgs : EventArgs
    {
        private readonly StartElementBase _startElement;

        public StartElementEventArgs(StartElementBase startElement) : base()
        {
            _startElement = startElement;
        }

        public StartElementBase StartElement => _startElement;
    }
}
