/*
 * Holds a single bindable string, MonID, and raises a change notification each time it is set.
 */
namespace GestAIDMobile
{
    public class ViewModelLoading : ViewModelBase
    {

        private string _MonID;
        public string MonID
        {
            get { return _MonID; }
            set
            {
                _MonID = value;
                RaisePropertyChanged("MonID");
            }
        }
    }
}
