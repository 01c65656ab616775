/*
 * Builds a list of today's pointage history. The same class serves both as the screen model and as
 * each row. `remplihistoptg` fills `Ptg` with new instances, one per record from `gethistoptg`.
 * Each row carries its code, a name looked up from that code, the time, and a colour chosen by the
 * record's type.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using GestAIDMobile.Service;

namespace GestAIDMobile{
    public class ViewmodelHistoptg:ViewModelBase
    {
        private ObservableCollection<ViewmodelHistoptg> _ptg;
        private string _heureptg;
        private string _date;
        private Color _colore;
        private string _codeaide;
        private string _aide;

        public ObservableCollection<ViewmodelHistoptg> Ptg
        {
            get { return _ptg; }
            set
            {
                _ptg = value;
                RaisePropertyChanged(nameof(Ptg));
            }
        }
        public string Heureptg
        {
            get { return _heureptg; }
            set
            {
                _heureptg = value;
                RaisePropertyChanged(nameof(Heureptg));
            }
        }
        public string Date
        {
            get { return _date; }
            set
            {
                _date = value;
                RaisePropertyChanged(nameof(Date));
            }
        }
        public  Color Colore
        {
            get { return _colore; }
            set
            {
                _colore = value;
                RaisePropertyChanged(nameof(Colore));
            }
        }

        public string Codeaide
        {
            get { return _codeaide; }
            set
            {
                _codeaide = value;
                RaisePropertyChanged(nameof(Codeaide));
            }
        }
        public string Aide
        {
            get { return _aide; }
            set
            {
                _aide = value;
                RaisePropertyChanged(nameof(Aide));
            }
        }

        /// <summary>
        /// Sets `Date` to today and replaces `Ptg` before querying, so a null or empty result gives
        /// an empty list rather than the old rows.
        /// </summary>
        public void remplihistoptg()
        {
            Date =DateTime.Now.ToShortDateString();
            ClassDataBD bd = MakeJob.Instance._bd;
            Ptg = new ObservableCollection<ViewmodelHistoptg>();
            var res = bd.gethistoptg();
            if (res != null && res.Any())
            {
                foreach (TELPointage t in res)
                {
                    ViewmodelHistoptg vmc = new ViewmodelHistoptg();
                    vmc.Codeaide = t.Plecode;
                    TELPLAIDE tp = bd.cherchePlaide(vmc.Codeaide);
                    // `cherchePlaide` runs outside the try, so its own errors propagate. Only a
                    // null result is caught here, when reading the name throws, and the row then
                    // shows the code instead of a name.
                    try
                    {
                        vmc.Aide = tp.PLENomPrenom;
                    }
                    catch
                    {
                        vmc.Aide = vmc.Codeaide;
                    }
                    // Neither part is zero-padded. A time of 09:05 becomes "9:5".
                    vmc.Heureptg = t.dateheure.Hour.ToString() + ":" + t.dateheure.Minute.ToString(); 
                    // Type "D" is shown green and type "F" orange. Any other type leaves `Colore`
                    // at the default `Color` value.
                    if(t.type=="D")
                    {
                        vmc.Colore = Color.Green;
                    }
                    else if(t.type=="F")
                    {
                        vmc.Colore = Color.FromHex("#FE6F01");
                    }
                    Ptg.Add(vmc);
                }
            }
        }
    }
}
