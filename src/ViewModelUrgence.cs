/*
 * Supplies TELCONTACT lists from the shared database to a bound view. Four fill methods each load
 * a different query into Contacts, and triContact regroups whatever Contacts holds into
 * ContactsGrouped. A fill method must run before triContact, which reads Contacts. RempliClients
 * and RempliStructure also set layout values from the TelTout flag of the phone configuration.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Android.Content;
using GestAIDMobile.Service;
using Xamarin.Forms;

namespace GestAIDMobile
{
        public class ViewModelUrgence : ViewModelBase
        {
        private string _laRecherche;
        public string LaRecherche
        {
            get { return _laRecherche; }
            set
            {
                _laRecherche = value;
                RaisePropertyChanged("LaRecherche");
            }
        }

        private ObservableCollection<TELCONTACT> _contacts;
        public ObservableCollection<TELCONTACT> Contacts
        {
            get { return _contacts; }
            set
            {
                _contacts = value;
                RaisePropertyChanged("Contacts");
            }
        }

        private ObservableCollection<Grouping<string, TELCONTACT>> _contactsGrouped;
        public ObservableCollection<Grouping<string, TELCONTACT>> ContactsGrouped
        {
            get { return _contactsGrouped; }
            set
            {
                _contactsGrouped = value;
                RaisePropertyChanged("ContactsGrouped");
            }
        }

        private bool _visible;
        public bool Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                RaisePropertyChanged("Visible");
            }
        }
        private int _columnspan;
        public int Columnspan
        {
            get { return _columnspan; }
            set
            {
                _columnspan = value;
                RaisePropertyChanged("Columnspan");
            }
        }

        private int _appelLibre;
        public int AppelLibre
        {
            get { return _appelLibre; }
            set
            {
                _appelLibre = value;
                RaisePropertyChanged("AppelLibre");
            }
        }

        public void triContact()
        {
            // Sorts by NomPrenomContact, then groups by FirstLetter. Groups appear in the order
            // their first member appears in the sorted list, and each group keeps that name order.
            // A null Contacts makes the query throw ArgumentNullException.
            var sortedContact = from contact in Contacts
                              orderby contact.NomPrenomContact
                              group contact by contact.FirstLetter
                                  into contactGroup
                                  select new Grouping<string, TELCONTACT>(contactGroup.Key, contactGroup);
            this.ContactsGrouped = new ObservableCollection<Grouping<string, TELCONTACT>>(sortedContact);
        }

        public void RempliClientRecherche(string recherche)
        {

            var BD = MakeJob.Instance._bd;
            // There is no empty check here, so an empty result clears Contacts, while a null one
            // makes the constructor throw.
            var lesclients = BD.chercheContactParNom(recherche);
            Contacts = new ObservableCollection<TELCONTACT>(lesclients);
        }


        public void RempliClients()
        {
            var BD = MakeJob.Instance._bd;
            // TelTout true gives Columnspan 1 and shows the extra element; otherwise Columnspan 2
            // and it is hidden.
            if (BD.GetTelConfig().TelTout == true)
            {
                Columnspan = 1;
                Visible = true;
            }
            else
            { Columnspan = 2;
                Visible = false;
            }

            var lesclients = BD.getContacts();
            // A null or empty result leaves Contacts as an earlier call set it.
            if (lesclients != null && lesclients.Any())
            {
               
                this.Contacts = new ObservableCollection<TELCONTACT>(lesclients);

            }
        }

        public void RempliUrgence()
        {
            var BD = MakeJob.Instance._bd;
            var lesclients = BD.getUrgence();
            // As in RempliClients, an empty result keeps the previous Contacts.
            if (lesclients != null && lesclients.Any())
            {

                this.Contacts = new ObservableCollection<TELCONTACT>(lesclients);

            }
        }

       
        public void RempliStructure()
        {
            var BD = MakeJob.Instance._bd;
            var lesclients = BD.getStructure();

            // AppelLibre is 1 when TelTout is set and 2 otherwise. It is assigned before the list
            // check, so it changes even when no structures come back.
            if (BD.GetTelConfig().TelTout == true)
            {
                AppelLibre = 1;
            }
            else
            {
                AppelLibre = 2;
            }

            if (lesclients != null && lesclients.Any())
            {

                this.Contacts = new ObservableCollection<TELCONTACT>(lesclients);
            }
        }
    }
}
