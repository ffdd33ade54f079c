using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace Obrotro.GroupPolicy.Accessors
{
    public class PropertyBag : INotifyPropertyChanged
    {
        private readonly object _owner;

        public event PropertyChangedEventHandler PropertyChanged;

        public PropertyBag(object owner)
        {
            _owner = owner ?? this;
        }

        public void Set<T>(string name, T value)
        {
            Set(name, value, true);
        }

        // Exclude the event change notification, because the abstract base class offers a "higher level" event.
        // This method is internal because it should only be used by the Derived class
        internal void Set<T>(string name, T value, bool emitChangeEvent)
        {
            var other = _propertyCollection[name];

            if (AreEqual(value, other))
                return; // no change

            _propertyCollection[name] = value;
            
            if (emitChangeEvent)
                OnPropertyChanged(name);
        }

        // Object.Equals() works for most things, 
        // but not IEnumerable<string>
        // see http://stackoverflow.com/questions/530072/comparing-ienumerablestring-for-equality
        private static bool AreEqual(object value, object existing)
        {
            if (existing == null)
                return value == null;
            if (value == null)
                return false;

            var sequence = existing as IEnumerable<string>;
            if (sequence != null)
                return sequence.SequenceEqual((IEnumerable<string>)value);

            return existing.Equals(value);
        }

        public T Get<T>(string name)
        {
            var obj = _propertyCollection[name];
            return obj == null ? default(T) : (T)obj;
        }

        /// <summary>
        /// Returns true if the key exists, even if the value is null.
        /// </summary>
        /// <param name="name">Key name</param>
        /// <returns>bool</returns>
        public bool ContainsKey(string name)
        {
            return _propertyCollection.ContainsKey(name);
        }

        readonly PropertyCollection _propertyCollection = new PropertyCollection();

        public ICollection Keys => _propertyCollection.Keys;

        protected virtual void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(_owner, new PropertyChangedEventArgs(name));
        }
    }
}
