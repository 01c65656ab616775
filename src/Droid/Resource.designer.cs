#pragma warning disable 1591

namespace GestAIDMobile.Droid {
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.2.2.120")]
	public partial class Resource {
		static Resource() {
			Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public partial class Raw {
			
			// aapt resource value: 0x7F0E0000
			public const int fininter = 2131623936;
			
			// aapt resource value: 0x7F0E0001
			public const int lezap = 2131623937;
			
			// aapt resource value: 0x7F0E0002
			public const int message = 2131623938;
			
			// aapt resource value: 0x7F0E0003
			public const int notif = 2131623939;
			
			// aapt resource value: 0x7F0E0004
			public const int petitfininter = 2131623940;
			
			static Raw() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Raw() {
			}
		}
		
		public partial class Style {
			static Style() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
	}
}
#pragma warning restore 1591
