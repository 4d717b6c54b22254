#region NameSpaces...

using System;

#endregion

namespace LORROTEC.Suite.UI.Business.Objects.Custom
{
    /// <summary>
    /// One order line on a shipping list.
    /// </summary>
    public class OpShippingListOrderPosition
    {
        #region Properties...

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public String Name { get; set; }

        /// <summary>
        /// Gets or sets the count.
        /// </summary>
        /// <value>The count.</value>
        public Int32 Count { get; set; }

        /// <summary>
        /// Gets or sets the price.
        /// </summary>
        /// <value>The price.</value>
        public Single Price { get; set; }

        /// <summary>
        /// Gets the sum.
        /// </summary>
        /// <value>The sum.</value>
        public Single Sum
        {
            get
            {
                // Count is cast to Single before multiplying, so Sum has float precision. For
                // example, 3 × 2.5 gives 7.5.
                return ((Single)this.Count * this.Price);
            }
        }
        #endregion
    }
}
