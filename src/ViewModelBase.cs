/*
 * Base for view models that raises change notifications by explicit name and exposes a busy flag
 * that notifies listeners.
 */
using System;
using System.ComponentModel;

namespace GestAIDMobile
{
    public class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged(String propName)
        {
            // Copying the delegate first stops a handler removed between the check and the call
            // from causing a null invocation.
            var thisEvent = PropertyChanged;
            if (thisEvent != null)
            {
                thisEvent(this, new PropertyChangedEventArgs(propName));
            }
        }

        private Boolean _isBusy;
        public Boolean IsBusy
        {
            get => _isBusy;
            set
            {
                _isBusy = value;
                // Notifies on every assignment, even when the value is unchanged.
                RaisePropertyChanged("IsBusy");
            }
        }
    }
}
