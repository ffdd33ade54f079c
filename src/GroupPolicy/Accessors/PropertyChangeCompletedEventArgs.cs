/*
 * Event data listing the property names that changed in one completed update.
 */
using System;
using System.Collections.Generic;

namespace Obrotro.GroupPolicy.Accessors
{
    public class PropertyChangeCompletedEventArgs : EventArgs
    {
        public IEnumerable<string> PropertiesChanged { get; internal set; }
    }
}
