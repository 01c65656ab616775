/*
 * Builds a month calendar that colours each working day of the view model's planning code by when
 * its first and last entries start, marks today, and shows the month's total hours. The
 * constructor reads everything once from the view model and the shared database. Tapping a day
 * stores that date in the view model, refills its planning, and swaps the main page for the
 * planning page.
 */
using GestAIDMobile.Service;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using XamForms.Controls;

namespace GestAIDMobile
{
    public partial class FormCalendrier : ContentPage
    {
        private ViewModelPlanning _viewmodel;
        public XamForms.Controls.Calendar calendar { get; set; }
        public Label heures { get; set; }
        public FormCalendrier(ViewModelPlanning vm)
        {
            InitializeComponent();
            _viewmodel = vm;
            calendar = this.FindByName<XamForms.Controls.Calendar>("cal1");
            heures = this.FindByName<Label>("totaldesheures");
            // The total must be computed before HeuresTotalMois is read on the next line.
            _viewmodel.rempliHeuresTotal(_viewmodel.Date, _viewmodel.Placode);
            heures.Text = _viewmodel.HeuresTotalMois;
            foreach (TELPLANNING cal in MakeJob.Instance._bd.getJoursDeTravail(_viewmodel.Placode))
            {
                TELPLANNING firstplan = MakeJob.Instance._bd.getFirstPlan(_viewmodel.Placode, new DateTime(cal.tickJour));
                TELPLANNING lastplan = MakeJob.Instance._bd.getLastPlan(_viewmodel.Placode, new DateTime(cal.tickJour));
                // The start hour sets the colour. Example: a first entry at 08:30 and a last at
                // 14:00 gives blue. Both before 13:00 gives yellow, and a first entry at 13:00 or
                // later gives pink.
                if (firstplan.DateDeb.Hour < 13)
                {
                    if (lastplan.DateDeb.Hour < 13)
                    {
                        calendar.SpecialDates.Add(new SpecialDate(new DateTime(cal.tickJour).Date)
                        {
                            BackgroundColor = Color.FromRgb(254, 216, 1),
                            TextColor = Color.Black,
                            Selectable = true
                        });
                    }
                    else
                    {
                        calendar.SpecialDates.Add(new SpecialDate(new DateTime(cal.tickJour).Date)
                        {
                            BackgroundColor = Color.FromRgb(112, 146, 190),
                            TextColor = Color.White,
                            Selectable = true
                        });
                    }
                }
                else
                {
                    calendar.SpecialDates.Add(new SpecialDate(new DateTime(cal.tickJour).Date)
                    {
                        BackgroundColor = Color.FromRgb(255, 174, 201),
                        TextColor = Color.White,
                        Selectable = true
                    });
                }
            }
            calendar.SpecialDates.Remove(new SpecialDate(DateTime.Now.Date));
            // Today is added last in teal, so it stands out among the working days.
            calendar.SpecialDates.Add(new SpecialDate(DateTime.Now.Date)
            {
                BackgroundColor = Color.Teal,
                TextColor = Color.White,
                Selectable = true
            });
            // Signals the calendar to redraw after all the special dates are added.
            calendar.RaiseSpecialDatesChanged();
        }

        /// <summary>
        /// Sélection d'un jour du calendrier
        /// </summary>
        public void DateClick(object sender, EventArgs e)
        {
            // Value throws if the calendar has no selected date.
            _viewmodel.Date = ((Calendar)sender).SelectedDate.Value;
            _viewmodel.RempliPlanning(_viewmodel.Date, _viewmodel.Placode);
            Application.Current.MainPage = new FormPlanning(_viewmodel, _viewmodel.Placode);
        }


        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the back press as handled, so it does nothing on this page.
            return true;

        }
    }
}
