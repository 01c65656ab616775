/*
 * Lists helper records for selection. Each item is another instance of the same class, and its
 * `CodeNomPrenom` holds the helper's code and full name joined by " - ".
 */
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using GestAIDMobile.Service;

namespace GestAIDMobile
{
    public class ViewModelHomeSansAidant : ViewModelBase
    {
        private ObservableCollection< ViewModelHomeSansAidant> _plAidant;
        private string _codeNomPrenom;

        public ObservableCollection<ViewModelHomeSansAidant> PlAidant
        {
            get { return _plAidant; }
            set
            {
                _plAidant = value;
                RaisePropertyChanged(nameof(PlAidant));
            }
        }

        public string CodeNomPrenom
        {
            get { return _codeNomPrenom; }
            set
            {
                _codeNomPrenom = value;
                RaisePropertyChanged(nameof(CodeNomPrenom));
            }
        }

        /// <summary>
        /// Replaces `PlAidant` with a new collection on every call, so repeated calls do not
        /// duplicate items. A null or empty query result gives an empty list.
        /// </summary>
        public void RempliAidant()
        {
            PlAidant = new ObservableCollection<ViewModelHomeSansAidant>();
            var res = MakeJob.Instance._bd.getPlAidant();
            if (res != null && res.Any())
            {
                foreach (TELPLAIDANT t in res)
                {
                    ViewModelHomeSansAidant vmc = new ViewModelHomeSansAidant();
                    vmc.CodeNomPrenom = t.PLACode + " - " + t.PLANomPrenom;
                    PlAidant.Add(vmc);
                }
            }
        }
    }


}
