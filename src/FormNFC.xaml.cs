/*
 * Records the start or end of a prestation (a pointage), or opens a report, when an NFC tag is
 * scanned. The constructors choose start, end or report mode, start an animation and subscribe to
 * the NFC service's events. HandleNewTag detaches those handlers on the first tag, reads the first
 * text record and extracts a code from it, decrypting it when the text starts with "$$$". It then
 * branches on the mode and on the type of the aidant's last pointage. Depending on configuration
 * flags, it shows follow-up and task forms, resets the main page to the home form, inserts a
 * pointage row with geolocation, compares the phone clock with NTP time, and asks the background
 * service to send pending data. time() is the callback of an optional reminder timer scheduled
 * before the planned end.
 */
using NdefLibrary.Ndef;
using Plugin.Vibrate;
using Poz1.NFCForms.Abstract;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XLabs.Platform.Device;
using Yort.Ntp;
using System.Timers;
using GestAIDMobile.Service;

namespace GestAIDMobile
{
	public partial class FormNFC : ContentPage
	{
		private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
		/// <summary>
		/// Mode label shown in lab. Outside report mode, HandleNewTag takes the start branch only
		/// when this equals "Début"; any other value takes the end branch.
		/// </summary>
		private string DebFin;
		/// <summary>
		/// NFC service resolved through DependencyService. Its three events are subscribed in each
		/// constructor and unsubscribed either on back press or as soon as a tag is handled.
		/// </summary>
		private readonly INfcForms device;
		private StackLayout welcomePanel;
		public string idphone;
		private Switch IsWriteable;
		/// <summary>
		/// Created here so the connect and disconnect handlers can toggle it whenever those events
		/// fire.
		/// </summary>
		private Switch IsConnected = new Switch();
		private Switch IsNDEFSupported;
		/// <summary>
		/// XLabs device information; HandleNewTag reads its Id.
		/// </summary>
		private readonly IDevice _device;
		private Color _textColor;
		/// <summary>
		/// Set by the constructors to green for start mode and orange otherwise. BindingContext is
		/// assigned after this is set, so bindings read the final color even though the setter
		/// raises no change notification.
		/// </summary>
		public Color TextColor
		{
			get { return _textColor; }
			set
			{
				_textColor = value;
			}
		}
		/// <summary>
		/// When true, HandleNewTag writes no pointage and opens the report choice form for the
		/// scanned code instead.
		/// </summary>
		public bool _signalement;
		/// <summary>
		/// Planning row for the scanned code, set by RempliIDPlan; when it is null, the follow-up
		/// lookups and follow-up pages are skipped.
		/// </summary>
		public TELPLANNING Plan;
		/// <summary>
		/// Follow-up items for Plan.IDPLAN. It is loaded only when Plan is non-null, so it stays
		/// null when no plan matched.
		/// </summary>
		private IEnumerable<CLMobiSuiviToDo> rtsuivi;
		/// <summary>
		/// Loops forever over three 600 ms phases on mapic: fade out while sliding left by its
		/// width, fade back in while returning to 0, then slide right by its width. One cycle lasts
		/// 1.8 s. As async void it is started from the constructors without awaiting and never
		/// completes.
		/// </summary>
		async void anim()
		{
			const uint length = 600;
			while (true)
			{
				// Width is re-read at the start of each cycle, so a change in size affects the
				// next cycle.
				var width = mapic.Width;
				await Task.WhenAll(
					mapic.FadeTo(0, length, Easing.Linear),
					mapic.TranslateTo(-width, mapic.X, length, Easing.CubicInOut)
				);

				await Task.WhenAll(
					mapic.FadeTo(1, length, Easing.Linear),
					mapic.TranslateTo(0, mapic.Y, length, Easing.CubicInOut),
					mapic.FadeTo(100, length, Easing.Linear)
				);

				await Task.WhenAll(
					mapic.FadeTo(100, length, Easing.Linear),
					mapic.TranslateTo(width, mapic.X, length, Easing.CubicInOut)
				);
			}
		}

		/// <summary>
		/// Text records of the last scanned tag, each prefixed "Text: "; only element 0 is used.
		/// </summary>
		ObservableCollection<string> macollection = new ObservableCollection<string>();

		/// <summary>
		/// "D" selects start mode, with the label "Début" and green. Any other value, null
		/// included, selects end mode with "Fin" and orange. The animation starts before the NFC
		/// events are wired, and BindingContext is set last.
		/// </summary>
		public FormNFC(string debutOuFin)
		{
			InitializeComponent();
			anim();
			if (debutOuFin == "D")
			{
				DebFin = "Début";
				TextColor = Color.Green;
			}
			else
			{
				DebFin = "Fin";
				TextColor = Color.FromHex("#FE6F01");
			}
			lab.Text = DebFin;
			// The local variable named device holds the XLabs device and goes into _device. The
			// field this.device is the separate NFC service.
			var device = AndroidDevice.CurrentDevice;
			this._device = device;
			this.device = DependencyService.Get<INfcForms>();

			// From here until a tag is handled or back is pressed, every scan raises HandleNewTag
			// on this page.
			this.device.NewTag += HandleNewTag;
			this.device.TagConnected += device_TagConnected;
			this.device.TagDisconnected += device_TagDisconnected;
			BindingContext = this;
		}
		/// <summary>
		/// Same wiring as the start/end constructor, but it also sets _signalement, which routes
		/// the scanned tag to the report form. Both modes get the same label and differ only in
		/// color.
		/// </summary>
		public FormNFC(string debutOuFin, bool signalement)
		{
			InitializeComponent();
			_signalement = signalement;
			anim();
			if (debutOuFin == "D")
			{
				DebFin = "Mon signalement concerne";
				TextColor = Color.Green;
			}
			else
			{
				DebFin = "Mon signalement concerne";
				TextColor = Color.FromHex("#FE6F01");

			}
			lab.Text = DebFin;
			var device = AndroidDevice.CurrentDevice;
			this._device = device;
			this.device = DependencyService.Get<INfcForms>();

			this.device.NewTag += HandleNewTag;
			this.device.TagConnected += device_TagConnected;
			this.device.TagDisconnected += device_TagDisconnected;
			BindingContext = this;
		}

		/// <summary>
		/// Detaches the NFC handlers so this page stops reacting to tags, calls the base, ignores
		/// its result and always returns true.
		/// </summary>
		protected override bool OnBackButtonPressed()
		{
			device.NewTag -= HandleNewTag;
			device.TagConnected -= device_TagConnected;
			device.TagDisconnected -= device_TagDisconnected;

			base.OnBackButtonPressed();
			return true;
		}

		/// <summary>
		/// Both tag handlers mirror whether a tag is present into IsConnected.
		/// </summary>
		private void device_TagDisconnected(object sender, NfcFormsTag e)
		{
			IsConnected.IsToggled = false;
		}

		private void device_TagConnected(object sender, NfcFormsTag e)
		{
			IsConnected.IsToggled = true;
		}

		/// <summary>
		/// Returns one "Text: "-prefixed entry per NDEF text record, in record order, and skips
		/// every other record type. For example, records [Text "A#B", Uri] give ["Text: A#B"], and
		/// a tag with no text record gives an empty list.
		/// </summary>
		private ObservableCollection<string> readNDEFMEssage(NdefMessage message)
		{
			ObservableCollection<string> collection = new ObservableCollection<string>();
			foreach (var rec in message)
			{
				if (rec.CheckSpecializedType(false) == typeof(NdefTextRecord))
				{
					// Wraps the generic record as a text record so its decoded Text property can
					// be read.
					NdefTextRecord record = new NdefTextRecord(rec);
					collection.Add("Text: " + record.Text);
				}
			}
			return collection;
		}

		/// <summary>
		/// Looks up the planning for the aidant code, the scanned code and the date in mode "D",
		/// and stores the result in Plan, replacing any earlier value with whatever the lookup
		/// returns.
		/// </summary>
		public void RempliIDPlan(string placode, string plecode, DateTime dated)
        {
			var resultplan = MakeJob.Instance._bd.GetPlanPourInterClient(placode, plecode, dated,"D");
			Plan = resultplan;
		}

		/// <summary>
		/// Opens the comment form modally and waits until its PageClosedTask completes, which
		/// happens when the form closes.
		/// </summary>
		async Task OpenFormSuiviComm(string plecode,int idplan,string monclient)
		{
			// The form receives Plan.IDPLAN rather than the idplan argument, so Plan must be set
			// before this is called.
			FormSuiviComm suiForm = new FormSuiviComm(new ViewModelSuiviComm(),plecode,Plan.IDPLAN, monclient);
			await Navigation.PushModalAsync(suiForm);
			await suiForm.PageClosedTask;
		}


		/// <summary>
		/// Entry point for a scanned tag. It detaches all three handlers first, so a second scan
		/// made while dialogs or forms are awaited cannot start another pointage. Nothing here
		/// attaches them again, so each page instance handles at most one tag.
		/// </summary>
		public async void HandleNewTag(object sender, NfcFormsTag e)
		{
			Logger.Info("Début pointage");
			Logger.Info(e.NdefMessage);
			device.NewTag -= HandleNewTag;
			device.TagConnected -= device_TagConnected;
			device.TagDisconnected -= device_TagDisconnected;
			// A tag without NDEF support is ignored; the handlers are already detached at this
			// point.
			if (e.IsNdefSupported)
			{
				// 700 ms vibration confirms the read before any parsing.
				CrossVibrate.Current.Vibration(TimeSpan.FromMilliseconds(700));
				macollection = readNDEFMEssage(e.NdefMessage);
				// Captured once at scan time. Every pointage row written below uses this instant,
				// not the time after dialogs or geolocation.
				DateTime DateHeurePtg = DateTime.Now;

				// With no text record on the tag, or no separator in it, nothing is recorded and
				// the handlers stay detached.
				if (macollection.Count != 0 && macollection[0].Split(macollection[0].Replace("Text: ", "").StartsWith("$$$") ? '8' : '#').Length > 1)
				{
					// First split on '#'. For example, "Text: AB12#XY" gives ["Text: AB12", "XY"],
					// and the plain branch below takes "XY".
					string[] mytab = macollection[0].ToString().Split('#');

					string monboitier = _device.Id.ToString();
					string textmodif = "";

					string mycodee = "";
					// Text that starts with "$$$" once the prefix is removed is re-split on the
					// character '8'. Only the second piece, with trailing whitespace trimmed, is
					// passed to cryptage.decrypte, so any text after a further '8' is dropped.
					if (mytab[0].Replace("Text: ", "").StartsWith("$$$"))
					{
						mytab = macollection[0].ToString().Split('8');
						cryptage thecrypte = new cryptage();
						mycodee = thecrypte.decrypte(mytab[1].ToString().TrimEnd());

						textmodif = mycodee;
					}
					else
					{
						// Plain form: the piece after the first '#' is wrapped in '@' and then
						// every '@' is removed, so textmodif is that piece without any '@'. For
						// example, "X@Y" becomes "XY".
						mycodee = "@" + mytab[1].ToString().TrimEnd() + "@";
						textmodif = mycodee.Replace("@", "");
					}
					var monbd = MakeJob.Instance._bd;
					// Configuration supplies the aidant code TempCodeAidant and the flags
					// (AffacteDebut, AffacteFin, Partiel, suivi, FinUniquement, DelaiFinInter)
					// that decide which forms, timers and rows follow.
					var config = monbd.GetTelConfig();

					// Last pointage of this aidant. Its type, "D" or "F", tells whether the scan
					// continues the start/end alternation or needs confirmation; null means there
					// is no earlier pointage.
					var lastptg = monbd.recupLastPtg(config.TempCodeAidant);
					#region pointageDebut
					if (_signalement == false)
					{
						// Plan and rtsuivi are refreshed before the start/end test, so both
						// branches see the plan for this scan.
						RempliIDPlan(config.TempCodeAidant, textmodif.Trim(), DateHeurePtg);
						if (Plan != null)
						{
							Logger.Debug("Pointage planning correspondant trouvé");
							rtsuivi = MakeJob.Instance._bd.getsuivipourunidplan(Plan.IDPLAN);
						}
						// Start mode. With no earlier pointage or a last "F", the start is
						// recorded directly. With a last "D", the user confirms a second start,
						// and refusing only returns home. Any other last type records nothing.
						if (DebFin == "Début")
						{

							TELPLAIDANT tp = monbd.getAidantByPlacode(config.TempCodeAidant);
							string aidant = tp.PLANomPrenom;
									try
									{
								if(lastptg != null)
								{
									if (lastptg.type == "F")
									{
										string aide = "";
										// The confirmation alert is queued on the UI thread and
										// not awaited, so navigation, insertion and sync go on
										// without waiting for OK. If the name lookup fails, the
										// alert shows the raw code.
										Device.BeginInvokeOnMainThread(() =>
										{
											TELPLAIDE plaide = new TELPLAIDE();
											try
											{
												plaide = monbd.cherchePlaide(textmodif.Trim());
												aide = plaide.PLENomPrenom;
											}
											catch (Exception ex)
											{
												Logger.Error(ex, "Pointage aidé non trouvé");
												aide = textmodif.Trim();
											}
											DisplayAlert("Enregistrement", "Début de prestation enregistrée à " + DateHeurePtg.ToShortTimeString() + " pour " + aidant + " chez " + aide, "OK");
										});

										// With AffacteDebut, the follow-up and comment forms (only
										// when suivi is on and follow-ups exist) and then the
										// tasks form are queued, in that order, for the UI thread.
										if (config.AffacteDebut)
										{
											if (config.suivi == true && rtsuivi != null && rtsuivi.Count() != 0)
											{
												Logger.Debug("Pointage affichage suivi à réaliser");
												Device.BeginInvokeOnMainThread(async () =>
												{
													ViewModelSuiviarealiser f = new ViewModelSuiviarealiser();
													// Plan is non-null here because rtsuivi is only
													// loaded after a plan was found.
													f.Monidplan = Plan.IDPLAN;
													await Application.Current.MainPage.Navigation.PushModalAsync(new FormSuiviaRealiser(f, textmodif.Trim()));
												});

												Device.BeginInvokeOnMainThread(async () =>
												{
													await Application.Current.MainPage.Navigation.PushModalAsync(new FormSuiviComm(new ViewModelSuiviComm(), textmodif.Trim(), Plan.IDPLAN, textmodif.Trim()));
												});
											}
											Logger.Debug("Pointage affichage actes à réaliser");
											Device.BeginInvokeOnMainThread(async () =>
											{
												ViewModelActesARealiser aarViewModel = new ViewModelActesARealiser();
												await Application.Current.MainPage.Navigation.PushModalAsync(new FormActesARealiser(aarViewModel, textmodif.Trim()));
											});
											ViewModelHome HomeViewModel1 = new ViewModelHome();
											// MainPage is replaced right away; the modals queued
											// above are pushed afterwards onto the new main page.
											Application.Current.MainPage = new FormHome(HomeViewModel1);
										}
										else
										{
											ViewModelHome HomeViewModel = new ViewModelHome();
											Application.Current.MainPage = new FormHome(HomeViewModel);
										}
										// Unless FinUniquement is set, an end reminder is
										// scheduled. The delay is DureePrest minus DelaiFinInter,
										// both taken as minutes (×60000 ms). For example, 60 and
										// 10 give 3,600,000 − 600,000 = 3,000,000 ms, so time()
										// runs 50 minutes after the scan. The planning is fetched
										// again, and any exception here is caught so the pointage
										// below is still written.
										if (!config.FinUniquement)
										{
											try
											{
												if (config.DelaiFinInter > 0)
												{
													int delai = config.DelaiFinInter * 60000;
													Device.StartTimer(TimeSpan.FromMilliseconds((monbd.GetPlanPourInterClient(config.TempCodeAidant, textmodif.Trim(), DateHeurePtg, "D").DureePrest * 60000) - delai), time);
												}
											}
											catch (Exception ex)
											{
											}
										}
										// The geolocation call is awaited before the row is
										// filled. The row stores the scan instant both as a
										// DateTime and as ticks, with envoye set to false.
										TELPointage ptg = new TELPointage();
										Service.Geolocalisation geoloca = new Service.Geolocalisation();
										await geoloca.GetGeolocalisationAsync();
										ptg.latitude = geoloca.latitude;
										ptg.longitude = geoloca.longitude;
										ptg.Plecode = textmodif.Trim();
										ptg.Placode = tp.PLACode.Trim();
										ptg.type = "D";
										ptg.dateheure = DateHeurePtg;
										ptg.tickdateheure = ptg.dateheure.Ticks;
										ptg.envoye = false;
										monbd.database.Insert(ptg);
										Logger.Debug("Pointage insertion réussie");
										try
										{
											// Clock check: NTP time, converted from UTC to local,
											// defines a ±5 minute window. For example, NTP 10:00
											// gives 09:55–10:05, so a phone showing 10:07 inserts
											// an "E" message with both times and an "R" message
											// for the user. A failure is only logged and does not
											// undo the insert.
											var service = new Yort.Ntp.NtpClient("fr.pool.ntp.org");
											var time = await service.RequestTimeAsync();
											DateTime date = TimeZoneInfo.ConvertTimeFromUtc(time.NtpTime, TimeZoneInfo.Local);
											DateTime datentp = date;
											DateTime datephone = DateTime.Now;
											DateTime ajoutcinq = date.AddMinutes(5);
											DateTime ajoutmoinscinq = date.AddMinutes(-5);
											if (DateTime.Now > ajoutcinq || DateTime.Now < ajoutmoinscinq)
											{
												monbd.insertmessage(DateTime.Now, "E", "L'heure du téléphone est décalée: Heure téléphone: " + datephone.ToString() + "; Heure réseau: " + datentp.ToString(), false, 0, false, "", true, ptg.Placode);
												monbd.insertmessage(DateTime.Now, "R", "L'heure du téléphone est décalée: La Strucure en a été informée.", false, 0, false, "", false, ptg.Placode);
											}
										}
										catch (Exception ex)
										{
											Logger.Error(ex, "Pointage check heure");
										}
										try
										{
											// Asks the background service to refresh "SENPOINTAGE"
											// and then "SENDMESS" once the row exists; a failure
											// is logged and the row stays stored.
											var doselect = new Droid.BKGservice();
											doselect.doselectrefresh("SENPOINTAGE");
											doselect.doselectrefresh("SENDMESS");
										}
										catch (Exception ex)
										{
											Logger.Error(ex, "Pointage synchro après insertion");
										}
									}
									else if (lastptg.type == "D")
									{

										// Second start in a row. This dialog is awaited: Yes
										// repeats the same flow as after a last "F", and No only
										// resets the main page to home with no row written.
										if (await DisplayAlert("Information", "Vous avez enregistré 2 débuts, voulez-vous continuer ?", "Oui", "Non"))
										{
											string aide = "";
											Device.BeginInvokeOnMainThread(() =>
											{
												TELPLAIDE plaide = new TELPLAIDE();
												try
												{
													plaide = monbd.cherchePlaide(textmodif.Trim());
													aide = plaide.PLENomPrenom;
												}
												catch 
												{
													aide = textmodif.Trim();
												}
												DisplayAlert("Enregistrement", "Début de prestation enregistrée à " + DateHeurePtg.ToShortTimeString() + " pour " + aidant + " chez " + aide, "OK");
											});

											if (config.AffacteDebut)
											{
												if (config.suivi == true && rtsuivi != null && rtsuivi.Count() != 0)
												{
													Logger.Debug("Pointage affichage suivi à réaliser");
													Device.BeginInvokeOnMainThread(async () =>
													{
														ViewModelSuiviarealiser f = new ViewModelSuiviarealiser();
														f.Monidplan = Plan.IDPLAN;
														await Application.Current.MainPage.Navigation.PushModalAsync(new FormSuiviaRealiser(f, textmodif.Trim()));
													});

													Device.BeginInvokeOnMainThread(async () =>
													{
														await Application.Current.MainPage.Navigation.PushModalAsync(new FormSuiviComm(new ViewModelSuiviComm(), textmodif.Trim(), Plan.IDPLAN, textmodif.Trim()));
													});
												}
												Logger.Debug("Pointage affichage actes à réaliser");
												Device.BeginInvokeOnMainThread(async () =>
												{
													ViewModelActesARealiser aarViewModel = new ViewModelActesARealiser();
													await Application.Current.MainPage.Navigation.PushModalAsync(new FormActesARealiser(aarViewModel, textmodif.Trim()));
												});
												ViewModelHome HomeViewModel1 = new ViewModelHome();
												Application.Current.MainPage = new FormHome(HomeViewModel1);
											}
											else
											{
												ViewModelHome HomeViewModel = new ViewModelHome();
												Application.Current.MainPage = new FormHome(HomeViewModel);
											}
											if (!config.FinUniquement)
											{
												try
												{
													if(config.DelaiFinInter > 0)
													{
														int delai = config.DelaiFinInter * 60000;
														Device.StartTimer(TimeSpan.FromMilliseconds((monbd.GetPlanPourInterClient(config.TempCodeAidant, textmodif.Trim(), DateHeurePtg, "D").DureePrest * 60000) - delai), time);
													}
												}
												catch (Exception ex)
												{
												}
											}
											TELPointage ptg = new TELPointage();
											Service.Geolocalisation geoloca = new Service.Geolocalisation();
											await geoloca.GetGeolocalisationAsync();
											ptg.latitude = geoloca.latitude;
											ptg.longitude = geoloca.longitude;
											ptg.Plecode = textmodif.Trim();
											ptg.Placode = tp.PLACode.Trim();
											ptg.type = "D";
											ptg.dateheure = DateHeurePtg;
											ptg.tickdateheure = ptg.dateheure.Ticks;
											ptg.envoye = false;
											monbd.database.Insert(ptg);
											Logger.Debug("Pointage insertion réussie");
											try
											{
												var service = new Yort.Ntp.NtpClient("fr.pool.ntp.org");
												var time = await service.RequestTimeAsync();
												DateTime date = TimeZoneInfo.ConvertTimeFromUtc(time.NtpTime, TimeZoneInfo.Local);
												DateTime datentp = date;
												DateTime datephone = DateTime.Now;
												DateTime ajoutcinq = date.AddMinutes(5);
												DateTime ajoutmoinscinq = date.AddMinutes(-5);
												if (datephone > ajoutcinq || datephone < ajoutmoinscinq)
												{
													monbd.insertmessage(DateTime.Now, "E", "L'heure du téléphone est décalée: Heure téléphone: " + datephone.ToString() + "; Heure réseau: " + datentp.ToString(), false, 0, false, "", true, ptg.Placode);
													monbd.insertmessage(DateTime.Now, "R", "L'heure du téléphone est décalée: La Strucure en a été informée.", false, 0, false, "", false, ptg.Placode);
												}
											}
											catch (Exception ex)
											{
												Logger.Error(ex, "Pointage check heure");
											}
											try
											{
												var doselect = new Droid.BKGservice();
												doselect.doselectrefresh("SENPOINTAGE");
												doselect.doselectrefresh("SENDMESS");
											}
											catch (Exception ex)
											{
												Logger.Error(ex, "Pointage synchro après insertion");
											}
										}
										else {
											ViewModelHome HomeViewModel = new ViewModelHome();
											Application.Current.MainPage = new FormHome(HomeViewModel);
										}
									}

								}
								else
								{
									// No earlier pointage: the start is recorded exactly as after
									// a last "F".
									string aide = "";
									Device.BeginInvokeOnMainThread(() =>
									{
										TELPLAIDE plaide = new TELPLAIDE();
										try
										{
											plaide = monbd.cherchePlaide(textmodif.Trim());
											aide = plaide.PLENomPrenom;
										}
										catch (Exception ex)
										{
											Logger.Error(ex, "Pointage aidé non trouvé");
											aide = textmodif.Trim();
										}
										DisplayAlert("Enregistrement", "Début de prestation enregistrée à " + DateHeurePtg.ToShortTimeString() + " pour " + aidant + " chez " + aide, "OK");
									});

									if (config.AffacteDebut)
									{
										if (config.suivi == true && rtsuivi != null && rtsuivi.Count() != 0)
										{
											Logger.Debug("Pointage affichage suivi à réaliser");
											Device.BeginInvokeOnMainThread(async () =>
											{
												ViewModelSuiviarealiser f = new ViewModelSuiviarealiser();
												f.Monidplan = Plan.IDPLAN;
												await Application.Current.MainPage.Navigation.PushModalAsync(new FormSuiviaRealiser(f, textmodif.Trim()));
											});

											Device.BeginInvokeOnMainThread(async () =>
											{
												await Application.Current.MainPage.Navigation.PushModalAsync(new FormSuiviComm(new ViewModelSuiviComm(), textmodif.Trim(), Plan.IDPLAN, textmodif.Trim()));
											});
										}
										Logger.Debug("Pointage affichage actes à réaliser");
										Device.BeginInvokeOnMainThread(async () =>
										{
											ViewModelActesARealiser aarViewModel = new ViewModelActesARealiser();
											await Application.Current.MainPage.Navigation.PushModalAsync(new FormActesARealiser(aarViewModel, textmodif.Trim()));
										});
										ViewModelHome HomeViewModel1 = new ViewModelHome();
										Application.Current.MainPage = new FormHome(HomeViewModel1);
									}
									else
									{
										ViewModelHome HomeViewModel = new ViewModelHome();
										Application.Current.MainPage = new FormHome(HomeViewModel);
									}
									if (!config.FinUniquement)
									{
										try
										{
											if(config.DelaiFinInter > 0)
											{
												int delai = config.DelaiFinInter * 60000;
												Device.StartTimer(TimeSpan.FromMilliseconds((monbd.GetPlanPourInterClient(config.TempCodeAidant, textmodif.Trim(), DateHeurePtg, "D").DureePrest * 60000) - delai), time);
											}
										}
										catch (Exception ex)
										{
										}
									}
									TELPointage ptg = new TELPointage();
									Service.Geolocalisation geoloca = new Service.Geolocalisation();
									await geoloca.GetGeolocalisationAsync();
									ptg.latitude = geoloca.latitude;
									ptg.longitude = geoloca.longitude;
									ptg.Plecode = textmodif.Trim();
									ptg.Placode = tp.PLACode.Trim();
									ptg.type = "D";
									ptg.dateheure = DateHeurePtg;
									ptg.tickdateheure = ptg.dateheure.Ticks;
									ptg.envoye = false;
									monbd.database.Insert(ptg);
									Logger.Debug("Pointage insertion réussie");
									try
									{
										var service = new Yort.Ntp.NtpClient("fr.pool.ntp.org");
										var time = await service.RequestTimeAsync();
										DateTime date = TimeZoneInfo.ConvertTimeFromUtc(time.NtpTime, TimeZoneInfo.Local);
										DateTime datentp = date;
										DateTime datephone = DateTime.Now;
										DateTime ajoutcinq = date.AddMinutes(5);
										DateTime ajoutmoinscinq = date.AddMinutes(-5);
										if (DateTime.Now > ajoutcinq || DateTime.Now < ajoutmoinscinq)
										{
											monbd.insertmessage(DateTime.Now, "E", "L'heure du téléphone est décalée: Heure téléphone: " + datephone.ToString() + "; Heure réseau: " + datentp.ToString(), false, 0, false, "", true, ptg.Placode);
											monbd.insertmessage(DateTime.Now, "R", "L'heure du téléphone est décalée: La Strucure en a été informée.", false, 0, false, "", false, ptg.Placode);
										}
									}
									catch (Exception ex)
									{
										Logger.Error(ex, "Pointage check heure");
									}
									try
									{
										var doselect = new Droid.BKGservice();
										doselect.doselectrefresh("SENPOINTAGE");
										doselect.doselectrefresh("SENDMESS");
									}
									catch (Exception ex)
									{
										Logger.Error(ex, "Pointage synchro après insertion");
									}
								}
							

							}
							catch (Exception ex)
							{
								// Logs any exception raised in the start flow; steps completed
								// before it, such as page changes or an inserted row, are not
								// reverted.
								Logger.Error(ex, "Erreur");
							}
						}
						#endregion
						#region PointageFin
						else
						{
							// End mode. Names fall back to the raw codes when their lookups fail.
							// A last "F" means the start was missed and asks for confirmation; any
							// other type, or none, proceeds. With AffacteFin a realisation form is
							// pushed (FormRealisationAS when Partiel, else FormRealisation) and
							// this method inserts no "F" row. Without it, the "F" row is inserted
							// here, followed by the clock check and sync.
							try
							{
								string aidant;
								try
								{
									TELPLAIDANT taidant = monbd.getAidantByPlacode(config.TempCodeAidant);
									aidant = taidant.PLANomPrenom;
								}
								catch 
                                {
									aidant = config.TempCodeAidant;
								}

								TELPLAIDE plaide = new TELPLAIDE();
								string aide;
								try
								{
									plaide = monbd.cherchePlaide(textmodif.Trim());
									aide = plaide.PLENomPrenom;
								}
								catch (Exception ex)
								{
									Logger.Error(ex, "Pointage aidé non trouvé");
									aide = textmodif.Trim();
								}

								if (lastptg != null)
								{
									if (lastptg.type == "F")
									{
										if (await DisplayAlert("Information", "Vous avez oublié d'enregistrer le début de l'intervention, voulez-vous continuer?", "Oui", "Non"))
										{
											// This branch hands the scan instant to
											// ViewModelActes, while the other end branches pass
											// DateTime.Now.
											ViewModelActes f = new ViewModelActes(textmodif, DateHeurePtg);
											if (config.AffacteFin)
											{
												if (config.Partiel)
												{
													await Navigation.PushModalAsync(new FormRealisationAS(f, textmodif.Trim()));
												}
												else
												{
													await Navigation.PushModalAsync(new FormRealisation(f, textmodif.Trim()));
												}
											}
											else
											{
												// Alert and home reset are queued together on the UI
												// thread, before the geolocation await and the "F"
												// insert.
												Device.BeginInvokeOnMainThread(() =>
												{
													DisplayAlert("Information", "Fin de prestation enregistrée pour " + aidant + " chez " + aide, "OK");
													ViewModelHome HomeViewModel = new ViewModelHome();
													Application.Current.MainPage = new FormHome(HomeViewModel);
												});
												Service.Geolocalisation geoloca = new Service.Geolocalisation();
												await geoloca.GetGeolocalisationAsync();
												monbd.insertPTG(config.TempCodeAidant.Trim(), textmodif.Trim(), "F", DateHeurePtg, "", false, geoloca.latitude, geoloca.longitude);
												Logger.Debug("Pointage insertion réussie");
												try
												{
													var service = new Yort.Ntp.NtpClient("fr.pool.ntp.org");
													var time = await service.RequestTimeAsync();
													DateTime date = TimeZoneInfo.ConvertTimeFromUtc(time.NtpTime, TimeZoneInfo.Local);
													DateTime datentp = date;
													DateTime datephone = DateTime.Now;
													DateTime ajoutcinq = date.AddMinutes(5);
													DateTime ajoutmoinscinq = date.AddMinutes(-5);
													if (DateTime.Now > ajoutcinq || DateTime.Now < ajoutmoinscinq)
													{
														monbd.insertmessage(DateTime.Now, "E", "L'heure du téléphone est décalée: Heure téléphone: " + datephone.ToString() + "; Heure réseau: " + datentp.ToString(), false, 0, false, "", true, config.TempCodeAidant.Trim());
														monbd.insertmessage(DateTime.Now, "R", "L'heure du téléphone est décalée: La Strucure en a été informée.", false, 0, false, "", false, config.TempCodeAidant.Trim());
													}
												}
												catch (Exception ex)
												{
													Logger.Error(ex, "Pointage check heure");
												}
												try
												{
													var doselect = new Droid.BKGservice();
													doselect.doselectrefresh("SENPOINTAGE");
													doselect.doselectrefresh("SENDMESS");
												}
												catch (Exception ex)
												{
													Logger.Error(ex, "Pointage synchro après insertion");
												}
											}

										}
										else
										{
											// Refusing the missing-start prompt writes no row; it
											// resets to home and runs the sync on a worker thread.
											Device.BeginInvokeOnMainThread(() =>
											{
												ViewModelHome HomeViewModel = new ViewModelHome();
												Application.Current.MainPage = new FormHome(HomeViewModel);
											});
											await Task.Run(() =>
											{
												try
												{
													var doselect = new Droid.BKGservice();
													doselect.doselectrefresh("SENPOINTAGE");
													doselect.doselectrefresh("SENDMESS");
												}
												catch (Exception ex)
												{
													Logger.Error(ex, "Pointage synchro");
												}
											});
										}
									}
									else
									{

										// Last pointage is "D" or another non-"F" type: the end
										// proceeds without a prompt.
										ViewModelActes f = new ViewModelActes(textmodif, DateTime.Now);
										if (config.AffacteFin)
										{
											if (config.Partiel)
											{
												await Navigation.PushModalAsync(new FormRealisationAS(f, textmodif.Trim()));
											}
											else
											{
												await Navigation.PushModalAsync(new FormRealisation(f, textmodif.Trim()));
											}
										}
										else
										{
											Device.BeginInvokeOnMainThread(() =>
											{
												DisplayAlert("Information", "Fin de prestation enregistrée pour " + aidant + " chez " + aide, "OK");
												ViewModelHome HomeViewModel = new ViewModelHome();
												Application.Current.MainPage = new FormHome(HomeViewModel);
											});
											Service.Geolocalisation geoloca = new Service.Geolocalisation();
											await geoloca.GetGeolocalisationAsync();
											monbd.insertPTG(config.TempCodeAidant.Trim(), textmodif.Trim(), "F", DateHeurePtg, "", false, geoloca.latitude, geoloca.longitude);
											Logger.Debug("Pointage insertion réussie");
											try
											{
												var service = new Yort.Ntp.NtpClient("fr.pool.ntp.org");
												var time = await service.RequestTimeAsync();
												DateTime date = TimeZoneInfo.ConvertTimeFromUtc(time.NtpTime, TimeZoneInfo.Local);
												DateTime datentp = date;
												DateTime datephone = DateTime.Now;
												DateTime ajoutcinq = date.AddMinutes(5);
												DateTime ajoutmoinscinq = date.AddMinutes(-5);
												if (DateTime.Now > ajoutcinq || DateTime.Now < ajoutmoinscinq)
												{
													monbd.insertmessage(DateTime.Now, "E", "L'heure du téléphone est décalée: Heure téléphone: " + datephone.ToString() + "; Heure réseau: " + datentp.ToString(), false, 0, false, "", true, config.TempCodeAidant.Trim());
													monbd.insertmessage(DateTime.Now, "R", "L'heure du téléphone est décalée: La Strucure en a été informée.", false, 0, false, "", false, config.TempCodeAidant.Trim());
												}
											}
											catch (Exception ex)
											{
												Logger.Error(ex, "Pointage check heure");
											}
											try
											{
												var doselect = new Droid.BKGservice();
												doselect.doselectrefresh("SENPOINTAGE");
												doselect.doselectrefresh("SENDMESS");
											}
											catch (Exception ex)
											{
												Logger.Error(ex, "Pointage synchro après insertion");
											}
										}
										// After the end is handled, the follow-up page is queued
										// on the current main page when suivi is on and a plan was
										// found. rtsuivi is non-null here because it was loaded
										// along with Plan.
										if (config.suivi == true && Plan != null)
										{
											if (rtsuivi.Count() != 0)
											{
												Device.BeginInvokeOnMainThread(async () =>
												{
													SuiviViewModel suivi = new SuiviViewModel(Plan.IDPLAN);
													suivi.mondiplan = Plan.IDPLAN;
													await Application.Current.MainPage.Navigation.PushModalAsync(new SuiviPage(suivi));
												});
											}

										}

									}
								}
								else
								{
									// With no earlier pointage, the follow-up page is queued
									// before the realisation form or end insert, and it is pushed
									// through this page's Navigation.
									if (config.suivi == true && Plan != null)
									{
										if (rtsuivi.Count() != 0)
										{
											Device.BeginInvokeOnMainThread(async () =>
											{
												SuiviViewModel suivi = new SuiviViewModel(Plan.IDPLAN);
												suivi.mondiplan = Plan.IDPLAN;
												await Navigation.PushModalAsync(new SuiviPage(suivi));
											});
										}

									}

									ViewModelActes f = new ViewModelActes(textmodif, DateTime.Now);
									if (config.AffacteFin)
									{
										if (config.Partiel)
										{
											await Navigation.PushModalAsync(new FormRealisationAS(f, textmodif.Trim()));
										}
										else
										{
											await Navigation.PushModalAsync(new FormRealisation(f, textmodif.Trim()));
										}
									}
									else
									{
										Device.BeginInvokeOnMainThread(() => { DisplayAlert("Information", "Fin de prestation enregistrée pour " + aidant + " chez " + aide, "OK"); });
										Device.BeginInvokeOnMainThread(() =>
										{
											ViewModelHome HomeViewModel = new ViewModelHome();
											Application.Current.MainPage = new FormHome(HomeViewModel);
										});
										Service.Geolocalisation geoloca = new Service.Geolocalisation();
										await geoloca.GetGeolocalisationAsync();
										// Same end insert as the other branches; here the
										// clock-check and sync failures are caught without
										// logging.
										monbd.insertPTG(config.TempCodeAidant.Trim(), textmodif.Trim(), "F", DateHeurePtg, "", false, geoloca.latitude, geoloca.longitude);
										try
										{
											var service = new Yort.Ntp.NtpClient("fr.pool.ntp.org");
											var time = await service.RequestTimeAsync();
											DateTime date = TimeZoneInfo.ConvertTimeFromUtc(time.NtpTime, TimeZoneInfo.Local);
											DateTime datentp = date;
											DateTime datephone = DateTime.Now;
											DateTime ajoutcinq = date.AddMinutes(5);
											DateTime ajoutmoinscinq = date.AddMinutes(-5);
											if (DateTime.Now > ajoutcinq || DateTime.Now < ajoutmoinscinq)
											{
												monbd.insertmessage(DateTime.Now, "E", "L'heure du téléphone est décalée: Heure téléphone: " + datephone.ToString() + "; Heure réseau: " + datentp.ToString(), false, 0, false, "", true, config.TempCodeAidant.Trim());
												monbd.insertmessage(DateTime.Now, "R", "L'heure du téléphone est décalée: La Strucure en a été informée.", false, 0, false, "", false, config.TempCodeAidant.Trim());
											}
										}
										catch (Exception ex)
										{
										}
										try
										{
											var doselect = new Droid.BKGservice();
											doselect.doselectrefresh("SENPOINTAGE");
											doselect.doselectrefresh("SENDMESS");
										}
										catch (Exception ex) 
										{
										}
									}
								}
							}
							catch(Exception ex)
                            {
								Logger.Error(ex, "Erreur");
							}
						}
						#endregion
					}
					else
					{
						// Report mode writes no pointage. The aidant name lookup here has no
						// fallback, while the aide name falls back to the raw code.
						string aidant = monbd.getAidantByPlacode(config.TempCodeAidant).PLANomPrenom;
						TELPLAIDE plaide = new TELPLAIDE();
						string aide;
						try
						{
							aide = monbd.cherchePlaide(textmodif.Trim()).PLENomPrenom;
						}
						catch
						{
							aide = textmodif.Trim();
						}
						// ViewModelActes built with true for the report flow, carrying the scanned
						// code in PleCode for FChxSignalement.
						ViewModelActes f = new ViewModelActes(true);
						f.PleCode = textmodif.Trim();
						await Navigation.PushModalAsync(new FChxSignalement(f));
					}
				}
			}
		}

		/// <summary>
		/// Handler meant for a System.Timers.Timer: it stops the timer and unsubscribes itself so
		/// it fires once, then vibrates for 500 ms and plays the end sound.
		/// </summary>
		private void Time_Elapsed(object sender, ElapsedEventArgs e)
		{
			((Timer)sender).Stop();
			((Timer)sender).Elapsed -= Time_Elapsed;
			CrossVibrate.Current.Vibration(TimeSpan.FromMilliseconds(500));
			DependencyService.Get<IAudio>().PlayMp3File("petitfininter.mp3");
		}

		/// <summary>
		/// Device.StartTimer callback. It queues a 500 ms vibration and the end sound on the UI
		/// thread, and returns false so the timer stops after this first tick; each scheduled
		/// reminder fires only once.
		/// </summary>
		private bool time()
		{
			Device.BeginInvokeOnMainThread(() =>
			{
				CrossVibrate.Current.Vibration(TimeSpan.FromMilliseconds(500));
				DependencyService.Get<IAudio>().PlayMp3File("petitfininter.mp3");
			});
			return false;
		}
	}
}
