/*
 * Lets subclasses notify listeners when a property changes, with the caller's member name filled
 * in by default.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace GestAIDMobile
{
	public class ObservableObject : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Called from a property setter with no argument, the compiler supplies that property's
		/// name.
		/// </summary>
		protected virtual void RaisePropertyChanged ([CallerMemberName] string propertyName = "")
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
