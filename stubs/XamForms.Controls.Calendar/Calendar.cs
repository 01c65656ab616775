// Stands in for the XamForms.Controls calendar (package not served here): a month grid of day
// buttons, built from Xamarin.Forms views so the device screen can show and tap them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace XamForms.Controls
{
    public class Calendar : StackLayout
    {
        private DateTime mois = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
        private readonly Label titre = new Label();
        private readonly Grid jours = new Grid();

        public List<SpecialDate> SpecialDates { get; } = new List<SpecialDate>();
        public DateTime? SelectedDate { get; set; }
        public event EventHandler DateClicked;

        public Calendar()
        {
            var precedent = new Button { Text = "<" };
            precedent.Clicked += (s, e) => ChangeMois(-1);
            var suivant = new Button { Text = ">" };
            suivant.Clicked += (s, e) => ChangeMois(1);
            Children.Add(new StackLayout { Orientation = StackOrientation.Horizontal, Children = { precedent, titre, suivant } });
            Children.Add(jours);
            Dessine();
        }

        public void RaiseSpecialDatesChanged() => Dessine();

        private void ChangeMois(int n)
        {
            mois = mois.AddMonths(n);
            Dessine();
        }

        // One button per day, Monday first, coloured from SpecialDates.
        private void Dessine()
        {
            titre.Text = mois.ToString("MMMM yyyy", new CultureInfo("fr-FR"));
            jours.Children.Clear();
            int decalage = ((int)mois.DayOfWeek + 6) % 7;
            for (DateTime d = mois; d.Month == mois.Month; d = d.AddDays(1))
            {
                DateTime date = d;
                SpecialDate special = SpecialDates.FirstOrDefault(s => s.Date == date);
                var jour = new Button { Text = date.Day.ToString(), IsEnabled = special?.Selectable ?? true };
                if (special != null)
                {
                    jour.BackgroundColor = special.BackgroundColor;
                    jour.TextColor = special.TextColor;
                }
                jour.Clicked += (s, e) =>
                {
                    SelectedDate = date;
                    // Raised with EventArgs.Empty and the date left in SelectedDate, whereas the
                    // library's DateClicked hands the date over in a DateTimeEventArgs.
                    DateClicked?.Invoke(this, EventArgs.Empty);
                };
                int i = decalage + date.Day - 1;
                jours.Children.Add(jour, i % 7, i / 7);
            }
        }
    }

    public class SpecialDate
    {
        public SpecialDate(DateTime date)
        {
            Date = date;
        }

        public DateTime Date { get; }
        public Color BackgroundColor { get; set; }
        public Color TextColor { get; set; }
        public bool Selectable { get; set; }

        public override bool Equals(object obj) => obj is SpecialDate autre && autre.Date == Date;
        public override int GetHashCode() => Date.GetHashCode();
    }
}

namespace XamForms.Controls.Droid
{
    public static class Calendar
    {
        public static void Init()
        {
        }
    }
}
