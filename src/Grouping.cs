/*
 * Observable collection that also carries a read-only group key.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace GestAIDMobile
{
    public class Grouping<K, T> : ObservableCollection<T>
    {
        public K Key
        {
            get;


            private set;
        }


        public Grouping(K key, IEnumerable<T> items)
        {
            Key = key;
            // Adding through the protected Items list raises no per-item change events.
            foreach (var item in items)
                this.Items.Add(item);
        }
    }
}
