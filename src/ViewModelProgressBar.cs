/*
 * Holds bindable state for an activity indicator. Visible and Running change together, both false
 * through initAI and both true through lanceAI, while Text and MonID are free bindable values.
 * Each setter raises PropertyChanged under its own property name on every assignment, even when
 * the value is unchanged.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Lang;

namespace GestAIDMobile
{
    public class ViewModelProgressBar : ViewModelBase
    {
        private bool _visible ;
        public bool Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                RaisePropertyChanged("Visible");
            }
        }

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


        private string _text;
        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                RaisePropertyChanged("Text");
            }
        }

        private bool _running;
        public bool Running
        {
            get { return _running; }
            set
            {
                _running = value;
                RaisePropertyChanged("Running");
            }
        }
            public void initAI()
            {
                this.Visible = false;
                this.Running = false;
            }
        /// <summary>
        /// Text is not touched here, so any label must be set separately.
        /// </summary>
        public void lanceAI()
        {
            this.Visible = true;
            this.Running = true;
        }

    }
}
