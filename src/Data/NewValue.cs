/*
 * Serializable path and string value that can be flagged as null. Setting IsNull to true empties
 * Value, then raises change notices for Value and then IsNull. Setting it to false leaves Value as
 * it is and raises only the IsNull notice.
 */
using System.ComponentModel;

namespace AutoMate.Plugins.Advanced.Data
{
    [SerializableClass]
    public class NewValue : INotifyPropertyChanged
    {
        private bool _IsNull = false;
        [SerializableProperty]
        public bool IsNull 
        {
            get { return _IsNull; }
            set
            {
                _IsNull = value;
                if (value)
                {
                    Value = string.Empty;
                    OnPropertyChanged("Value");
                }
                OnPropertyChanged("IsNull");
            }
        }

        [SerializableProperty]
        public string Path { get; set; }

        /// <summary>
        /// Setting Value directly raises no change notice; only the IsNull setter notifies about
        /// Value.
        /// </summary>
        [SerializableProperty]
        public string Value { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
