/*
 * A marker list whose string form is the script of each non-null marker, joined in list order.
 */
using System.Collections.Generic;

namespace LORROTEC.Suite.UI.Mobile.Common.Controls.Map
{
    public class OpenStreetMapsMarkersList<T> : List<T>
        where T : Marker
    {
        public override string ToString()
        {
            string script = string.Empty;
            
            if (this.Count == 0)
            {
                return script;
            }
         
            // Locking on the list only excludes other code that locks on this same instance; the
            // empty check above runs outside the lock.
            lock (this)
            {
                for (int i = 0; i < this.Count; i++)
                {
                    if (this[i] != null)
                    {
                        script += string.Format("{0}", this[i].ToString());
                    }
                }
            }
            return script;
        }        
    }
}
