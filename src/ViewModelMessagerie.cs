/*
 * Builds message rows for display from the local database reached through MakeJob.Instance._bd.
 * Each instance is one bound message row, holding its text, sender, read and reminder flags, and
 * colors. A parent instance also keeps those rows in Vmm. RempliMessages reads the caregiver code
 * from the phone configuration, does a full load when Vmm is null or empty, and afterwards only
 * appends rows whose ID is not yet present. Texts prefixed "###" or "$$$" are reshaped and tinted
 * differently, and HTMLText and FormattedText turn a text containing a URL into a link that opens
 * in the external browser.
 */
using GestAIDMobile.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace GestAIDMobile
{
	//	classe utilisée pour les messages Reçu par un intervenant
	//
	public class ViewModelMessagerie: ViewModelBase
	{
		//------------------------------------------------------------------------------
		// declaration variable pour le binding
		//
		private System.Collections.ObjectModel.ObservableCollection<TELMsg> _messages; // for more messages
		public System.Collections.ObjectModel.ObservableCollection<TELMsg> Messages
		{
			get => this._messages;
			set
			{
				this._messages = value;
				RaisePropertyChanged("Messages");
			}
		}

		
		private string _placode;
		public string Placode
		{
			get => this._placode;
			set
			{
				this._placode = value; RaisePropertyChanged("Placode");
			}
		}


		/// <summary>
		/// Rows built by RempliMessages; the parent instance owns this collection, while each row
		/// leaves its own Vmm null.
		/// </summary>
		private System.Collections.ObjectModel.ObservableCollection<ViewModelMessagerie> _vmm;
		public System.Collections.ObjectModel.ObservableCollection<ViewModelMessagerie> Vmm
		{
			get => this._vmm;
			set
			{
				this._vmm = value;
				RaisePropertyChanged("Vmm");
			}
		}

		private int _iD;
		public int ID
		{
			get => this._iD; set
			{
				this._iD = value;
				RaisePropertyChanged("ID");
			}
		}

		private DateTime _dateMSG;
		public DateTime DateMSG
		{
			get => this._dateMSG; set
			{
				this._dateMSG = value;
				RaisePropertyChanged("DateMSG");
			}
		}

		/// <summary>
		/// Always set together with DateMSG to DateMSG.Ticks, so it carries the same instant as a
		/// plain number.
		/// </summary>
		private long _tickdateMsg;
		public long TickDateMsg
		{
			get => this._tickdateMsg; set
			{
				this._tickdateMsg = value;
				RaisePropertyChanged("TickDateMsg");
			}
		}
		/// <summary>
		/// Holds the display text after prefix handling, not the raw stored text, which is why
		/// coloring in RempliMessages tests item.TXTMessage instead.
		/// </summary>
		private string _tXTMsg;
		public string TXTMsg
		{
			get => this._tXTMsg; set
			{
				this._tXTMsg = value;
				RaisePropertyChanged("TXTMsg");
				RaisePropertyChanged("Message");
				// HTMLText is derived from TXTMsg, so listeners are told it changed; this goes
				// through the PropertyChanged event declared below rather than
				// RaisePropertyChanged.
				OnPropertyChanged("HTMLText");
			}
		}

		private string _sens;
		public string Sens

		{
			get => this._sens; set
			{
				this._sens = value;
				RaisePropertyChanged("Sens");
			}
		}

		private bool _typeRappel;

		public bool TypeRappel
		{
			get => this._typeRappel; set
			{
				this._typeRappel = value;
				RaisePropertyChanged("TypeRappel");
			}
		}

		private bool _emis;

		public bool Emis
		{
			get => this._emis; set
			{
				this._emis = value;
				RaisePropertyChanged("Emis");
			}
		}

		private string _userBO;
		public string UserBO
		{
			get => this._userBO; set
			{
				this._userBO = value;
				RaisePropertyChanged("UserBO");
			}
		}

		private bool _lu;

		public bool Lu
		{
			get => this._lu; set
			{
				this._lu = value;
				RaisePropertyChanged("Lu");
			}
		}

		private Color _couleurTxt;

		public Color CouleurTxt
		{
			get => this._couleurTxt; set
			{
				this._couleurTxt = value;
				RaisePropertyChanged("CouleurTxt");
			}
		}

		private Color _couleurBack;

		public Color CouleurBack
		{
			get => this._couleurBack; set
			{
				this._couleurBack = value;
				RaisePropertyChanged("CouleurBack");
			}
		}

		/// <summary>
		/// RempliMessages sets this to 1 on every row it creates.
		/// </summary>
		private int _disposition;

		public int Disposition
		{
			get { return this._disposition; }
			set
			{
				this._disposition = value;
				RaisePropertyChanged("Disposition");
			}
		}

		private string _envoieMessage;

		public string EnvoieMessage
		{
			get => this._envoieMessage; set
			{
				this._envoieMessage = value;
				RaisePropertyChanged("EnvoieMessage");
			}
		}

		//....................................................................
		// pour les liens cliquables
		public string HTMLText
		{
			get
			{
				// When a URL is found, the whole message is replaced by a single anchor to the
				// first match, so any surrounding words are not shown.
				if (HasURLLink(this.TXTMsg))
				{
					string url = ExtractURLFromText(this.TXTMsg);
					string linkText = GetLinkText(this.TXTMsg, url);
					linkText = "Lien";
					// The anchor text is always "Lien", whatever GetLinkText returned.
					return $"<a href=\"{url}\">{linkText}</a>";
				}
				else
				{
					return this.TXTMsg ?? "";
				}
			}
		}
		private void OnWebViewNavigating(object sender, WebNavigatingEventArgs e)
		{
			// Vérifier si l'URL du lien commence par "https://"
			if (e.Url.StartsWith("https://") || e.Url.StartsWith("http://"))
			{
				// Ouvrir le lien dans le navigateur externe
				Device.OpenUri(new Uri(e.Url));

				// Annuler la navigation à l'intérieur du WebView
				e.Cancel = true;
			}
		}

		private string GetLinkText(string text, string url)
		{
			// Extraire le texte autour du lien pour utiliser comme texte du lien
			// Vous pouvez adapter cette logique pour extraire le texte en fonction de vos besoins spécifiques
			return text.Replace(url, "").Trim();
		}
		/// <summary>
		/// Separate from the notification path behind RaisePropertyChanged; only OnPropertyChanged
		/// raises this event.
		/// </summary>
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}
		public FormattedString FormattedText
		{
			get
			{
				var formattedString = new FormattedString();
				// The whole message is one span, so when a link exists, tapping anywhere in the
				// text opens the first URL.
				var span = new Span { Text = this.TXTMsg };

				// Vérifier si le texte contient un lien

				if (HasURLLink(this.TXTMsg))
				{
					// Créer un TapGestureRecognizer pour gérer le clic sur le lien
					var tapGestureRecognizer = new TapGestureRecognizer();
					tapGestureRecognizer.Tapped += OnURLLinkTapped;
					span.GestureRecognizers.Add(tapGestureRecognizer);

					span.TextColor = Color.Blue;
					span.TextDecorations = TextDecorations.Underline;
				}

				formattedString.Spans.Add(span);

				return formattedString;
			}
		}

		private bool HasURLLink(string text)
		{
			// Vérifier si le texte contient une URL
			string pattern = @"(?:\s|^)((?:https?://|www\d{0,3}[.]|[a-z0-9.\-]+[.][a-z]{2,4}/)(?:[^\s()<>]+|\(([^\s()<>]+|(\([^\s()<>]+\)))*\))+(?:\(([^\s()<>]+|(\([^\s()<>]+\)))*\)|[^\s`!()\[\]{};:'"".,<>?«»“”‘’]))";
			return System.Text.RegularExpressions.Regex.IsMatch(text, pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
		}

		private string ExtractURLFromText(string text)
		{
			// Extraire l'URL du texte
			string pattern = @"(?:\s|^)((?:https?://|www\d{0,3}[.]|[a-z0-9.\-]+[.][a-z]{2,4}/)(?:[^\s()<>]+|\(([^\s()<>]+|(\([^\s()<>]+\)))*\))+(?:\(([^\s()<>]+|(\([^\s()<>]+\)))*\)|[^\s`!()\[\]{};:'"".,<>?«»“”‘’]))";
			System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(text, pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);

			if (match.Success)
			{
				return match.Value.Trim();
			}

			// An empty string means no URL was found.
			return string.Empty;
		}
		private void OnURLLinkTapped(object sender, EventArgs e)
		{
			// Gérer le clic sur le lien en ouvrant l'URL dans un navigateur externe
			Device.OpenUri(new UriBuilder(ExtractURLFromText(this.TXTMsg)).Uri);
		}
		//..................................................................
		// méthode pour rempplir et màj les messages d'un intervenant
		public void RempliMessages() {

			ClassDataBD bd = MakeJob.Instance._bd;

			// A null or empty Vmm selects the full load in the else branch; a filled one only
			// receives new rows from getMsgrecu.
			if (this.Vmm != null && this.Vmm.Count != 0)
			{
				if (this.Vmm.Count != 0)
				{
					// on va simplement rechercher les nouveaux enregistrements
					var telConf = bd.GetTelConfig();
					foreach (var item in bd.getMsgrecu(telConf.TempCodeAidant))
					{

						// Duplicates are detected by ID alone with a linear search, so an existing
						// row is never updated, even if its stored text or read flag changed.
						var item2 = this.Vmm.Where(x => x.ID == item.ID).FirstOrDefault();
						if (item2 == null)
						{
							var toAdd = new ViewModelMessagerie();
							toAdd.ID = item.ID;
							toAdd.DateMSG = item.DateMSG;
							toAdd.TickDateMsg = item.DateMSG.Ticks;
							toAdd.Sens = item.Sens;
							string msg;
							// "###" keeps only the text after the last ';', e.g. "###a;b;Bonjour"
							// gives "Bonjour"; without any ';' the index is -1 and the whole text,
							// prefix included, is kept.
							if (item.TXTMessage.StartsWith("###"))
							{
								int idx = item.TXTMessage.LastIndexOf(';');

								msg = item.TXTMessage.Substring(idx + 1);

							}
							else if (item.TXTMessage.StartsWith("$$$"))
							{
								int idx = item.TXTMessage.LastIndexOf(';');
								string msg2 = item.TXTMessage.Substring(idx + 1);
								// Needs at least two ';'. For "$$$7;D;Salut", idxPremier is 4, the
								// rest "D;Salut" gives idx2 = 1, so mydate is "D", msg2 is
								// "Salut", and the text before the first ';' is dropped.
								int idxPremier = item.TXTMessage.IndexOf(';');

								// The date part of a "$$$" message starts after the first ';'
								// and ends at the last one.
								int idx2 = item.TXTMessage.Substring(idxPremier + 1).LastIndexOf(';');


								string mydate = item.TXTMessage.Substring(idxPremier + 1).Remove(idx2);
								msg = $"Message ciblé sur prestation du {mydate} : {msg2}";
							}
							else
							{
								msg = item.TXTMessage;
							}
							toAdd.TXTMsg = msg;
							toAdd.Placode = item.placode;
							toAdd.TypeRappel = item.TypeRappel;
							toAdd.Emis = item.Emis;
							toAdd.UserBO = "De: " + item.UserBO;
							toAdd.Lu = item.Lu;

							// A reminder is shown red on white whatever its prefix; the prefix
							// colors apply only to ordinary messages.
							if (toAdd.TypeRappel)
							{
								toAdd.CouleurBack = Color.Red;
								toAdd.CouleurTxt = Color.White;
							}
							else
							{
								// The raw stored text is tested here, because toAdd.TXTMsg no
								// longer carries the prefix.
								if (item.TXTMessage.StartsWith("###"))
								{
									toAdd.CouleurBack = Color.FromHex("#F0E68C");
									toAdd.CouleurTxt = Color.Black;
								}
								else if (item.TXTMessage.StartsWith("$$$"))
								{
									toAdd.CouleurBack = Color.FromHex("#98FB98");
									toAdd.CouleurTxt = Color.Black;

								}
								else
								{
									toAdd.CouleurBack = Color.FromHex("#D2D2D2");
									toAdd.CouleurTxt = Color.Black;
								}
							}
							toAdd.Disposition = 1;
							// Adding to the existing ObservableCollection raises its change
							// notification, so a bound list updates without Vmm being reassigned.
							this.Vmm.Add(toAdd);
						}
					}
				}
			}
			else
			{
				// The full load runs while Vmm is null or empty. Afterwards only new IDs are added.
				this.Vmm = new System.Collections.ObjectModel.ObservableCollection<ViewModelMessagerie>();
				var telConf = bd.GetTelConfig();
				var messages = bd.getMsg(telConf.TempCodeAidant);
				// If the query returns nothing, Vmm stays an empty new collection, so the next
				// call runs the full load again instead of the incremental refresh.
				if (messages != null && messages.Any())
				{
					foreach (var item in messages)
					{
						var toAdd = new ViewModelMessagerie();
						toAdd.ID = item.ID;
						toAdd.DateMSG = item.DateMSG;
						toAdd.TickDateMsg = item.DateMSG.Ticks;
						toAdd.Sens = item.Sens;
						string msg="";
						// "###" keeps only the text after the last ';'; "$$$" gets the same
						// "Message ciblé sur prestation du" line as a later refresh.
						if (item.TXTMessage.StartsWith("###"))
						{
							// Adding 1 here, rather than in Substring, gives the same result as
							// the refresh branch, including the -1 + 1 = 0 case when there is no
							// ';'.
							int idx = item.TXTMessage.LastIndexOf(';') + 1;
							msg = item.TXTMessage.Substring(idx);
						}
						else if (item.TXTMessage.StartsWith("$$$"))
						{
							int idx = item.TXTMessage.LastIndexOf(';') + 1;
							int idxPremier = item.TXTMessage.IndexOf(';');
							string mydate = item.TXTMessage.Substring(idxPremier + 1).Remove(item.TXTMessage.Substring(idxPremier + 1).LastIndexOf(';'));
							msg = $"Message ciblé sur prestation du {mydate} : {item.TXTMessage.Substring(idx)}";
						}
						else
						{
							msg = item.TXTMessage;
						}
						toAdd.TXTMsg = msg;
						toAdd.Placode = item.placode;
						toAdd.TypeRappel = item.TypeRappel;
						toAdd.Emis = item.Emis;
						toAdd.UserBO = "De: " + item.UserBO;
						toAdd.Lu = item.Lu;
						// Same color rules as the refresh branch, so a row looks the same
						// whichever load created it.
						if (toAdd.TypeRappel)
						{
							toAdd.CouleurBack = Color.Red;
							toAdd.CouleurTxt = Color.White;
						}
						else
						{
							if (item.TXTMessage.StartsWith("###"))
							{
								toAdd.CouleurBack = Color.FromHex("#F0E68C");
								toAdd.CouleurTxt = Color.Black;
							}
							else if (item.TXTMessage.StartsWith("$$$"))
							{
								toAdd.CouleurBack = Color.FromHex("#98FB98");
								toAdd.CouleurTxt = Color.Black;
							}
							else
							{
								toAdd.CouleurBack = Color.FromHex("#D2D2D2");
								toAdd.CouleurTxt = Color.Black;
							}
						}
						toAdd.Disposition = 1;
						this.Vmm.Add(toAdd);
					}

					
				}
			}
		}
	}
}
