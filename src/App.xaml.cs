/*
 * Xamarin.Forms entry point that chooses the first page from locally stored data. The stored data
 * is wiped first if the app's version number changed. Then the Default theme is applied. The
 * first-sync page opens when gettelws returns null, and the loading page when there is no config.
 * Otherwise old history and plans are purged and a home page opens, chosen by whether CodeAidant
 * is blank.
 */
using System;
using GestAIDMobile.Service;
using GestAIDMobile.ViewModel;
using GestAIDMobile.Themes;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace GestAIDMobile
{
    public class App : Application
    {
        public App()
        {
            // Runs before any reads below, so a version-triggered wipe is already done when
            // gettelws and GetTelConfig query the data.
            CheckRazDataBase();
            MakeJob.Instance._bd.initblok();

            var tws = MakeJob.Instance._bd.gettelws();

            var tConfig = MakeJob.Instance._bd.GetTelConfig();

            var mergedDictionaries = Current.Resources.MergedDictionaries;
            // Clearing before adding leaves Default as the only merged resource dictionary.
            mergedDictionaries.Clear();
            mergedDictionaries.Add(new Default());

            if (tws is null)
            {
                var VmProgBar = new ViewModelProgressBar();
                MainPage = new FormPremiereSynchro(VmProgBar);
            }
            else if (tConfig == null)
            {
                var Vmloading = new ViewModelLoading();
                MainPage = new LoadingForm(Vmloading);

            }

            else
            {
                MakeJob.Instance._bd.delhisto(tConfig.MessHisto, tConfig.PlNbAvant);
                MakeJob.Instance._bd.delOldPlan(DateTime.Now, tConfig.MessHisto);

                // TrimEnd makes a value of only trailing spaces count as blank, which selects the
                // page without an aidant.
                if (tConfig.CodeAidant.TrimEnd() != "")
                {
                    var VMHome = new ViewModelHome();
                    MainPage = new FormHome(VMHome);
                }
                else
                {

                    var VMHomeSA = new ViewModelHomeSansAidant();
                    MainPage = new FormHomeSansAidant(VMHomeSA);
                }


           }


        }

        static void CheckRazDataBase()
        {

            // This parse sits outside the try, so a non-numeric version string throws from the
            // constructor instead of reaching the catch below.
            var currVersion = int.Parse(DependencyService.Get<IAppVersion>().GetVersionNumber());

            try
            {
                var lastVersion = MakeJob.Instance._bd.GetLastVersion();

                if (currVersion != lastVersion)
                {
                    MakeJob.Instance._bd.delall();
                    MakeJob.Instance._bd.updateversion(currVersion);
                }
            }
            catch
            {
                MakeJob.Instance._bd.delall();
                MakeJob.Instance._bd.insertVersion(currVersion);
            }
        }



        protected override void OnStart()
        {


        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }
    }
}
