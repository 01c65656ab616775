/*
 * Shows one phone contact on a page bound to itself. The constructor copies the contact's name and
 * numbers into properties, derives visibility flags, then sets the binding context; Tel_Click
 * dials a tapped number and inf_Click opens the contact's planning info modally.
 */
using GestAIDMobile.Service;
using Rg.Plugins.Popup.Extensions;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace GestAIDMobile
{
    public partial class FormContact : ContentPage
    {
        private string _nomPrenom;
        private string _numTel1;
        private string _numTel2;
        private bool _visible1;
        private bool _visible2;

        private bool _gIvisible;

       
        public string NomPrenom { get; set; }
        public string NumTel1 { get; set; }
        public string NumTel2 { get; set; }
        public bool Visible1 { get; set; }
        public bool Visible2 { get; set; }
        public bool GIvisible { get; set; }
        public TELCONTACT tempcon;

        
       


        public FormContact(TELCONTACT contact)
        { 
            InitializeComponent();
            tempcon = contact;
            
            

            NomPrenom = contact.NomPrenomContact;
            NumTel1 = contact.Telephone1;
            NumTel2 = contact.Telephone2;

            // A null or empty number hides its row; a whitespace-only number still shows.
            if (NumTel1 == null || NumTel1 == "")
            {
                Visible1 = false;
            }
            else
            {
                Visible1 = true;
            }

            if (NumTel2 == null || NumTel2 == "")
            {
                Visible2 = false;
            }
            else
            {
                Visible2 = true;
            }

            // Only a DetailClient value of exactly 1 shows the info element; any other value hides
            // it.
            if (MakeJob.Instance._bd.GetTelConfig().DetailClient == 1)
            {
                GIvisible = true;
            }
            else
            {
                GIvisible = false;
            }

            // Set last: these auto-properties raise no change notification, so bindings read them
            // only when the context is assigned.
            BindingContext = this;
        }

        public void Tel_Click(object sender, EventArgs e)
        {
            var PhoneCall = DependencyService.Get<IPhoneCall>();

            // The button's displayed text is the number dialled.
            PhoneCall.MakeQuickCall(((Button)sender).Text);
        }

        public void inf_Click(object sender, EventArgs e)
        {
            ViewModelInfoPlanning infplan = new ViewModelInfoPlanning();
            infplan.IdAide = tempcon.Plecode;
            infplan.IdNomPreAide = tempcon.NomPrenomContact;
            // Not awaited, so the handler returns before the modal page appears.
            Navigation.PushModalAsync(new FormInfoPlanning(infplan));
        }
    }
}
