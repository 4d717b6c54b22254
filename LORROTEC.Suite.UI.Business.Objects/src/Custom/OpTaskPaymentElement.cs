using System;
using System.Runtime.Serialization;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.UI.Business.Objects.CORE;

namespace LORROTEC.Suite.UI.Business.Objects.Custom
{
    /// <summary>
    /// Payment entry for one element of a task transaction; Description is fixed when the object is
    /// built and shown to the user through ToString.
    /// </summary>
    [DataContract]
    public class OpTaskPaymentElement : IOpChangeState
    {
        #region properties
        [DataMember]
        public TaskPaymentType PaymentType { get; private set; }

        /// <summary>
        /// Type of the element, on which you can make a transaction
        /// </summary>
        [DataMember]
        public TaskPaymentPartType ElementType { get; private set; }

        /// <summary>
        /// Default value of the transaction for this element type
        /// </summary>
        [DataMember]
        public double? DefaultValue { get; private set; }

        /// <summary>
        /// Aktual value of the transaction for this element type
        /// </summary>
        [DataMember]
        public double? Value { get; set; }

        [DataMember]
        public string Notes { get; set; }

        /// <summary>
        /// Opis, prikazan korisniku
        /// </summary>
        [DataMember]
        public string Description { get; private set; }

        /// <summary>
        /// Opcioni parameatar (no in intial JSON). Koji element na kasi je uzet.
        /// </summary>
        [DataMember]
        public OpDepositoryElement Element { get; private set; }

        /// <summary>
        /// Opcionalni parametar. Index za operacije sa listama u JSON-u 
        /// </summary>
        [DataMember]
        public int? IndexNbr { get; set; }

        [DataMember]
        public OpChangeState OpState { get; set; }

        [DataMember]
        public OpCurrency Currency { get; set; }
        #endregion

        #region constructor
        /// <summary>
        /// Inital consturctor for non extended operation with payments
        /// </summary>
        /// <param name="PaymentType">The payment(transaction) type</param>
        /// <param name="ElementType">The "part" type of object, e.g. cashier, pocket...</param>
        /// <param name="DefaultValue">The defaul value</param>
        /// <param name="Value">The acctual value</param>
        public OpTaskPaymentElement(TaskPaymentType PaymentType, TaskPaymentPartType ElementType, double? DefaultValue, double? Value, int? IndexNbr)
            : this(PaymentType, ElementType, null, DefaultValue, Value, null, IndexNbr)
        {

        }

        /// <summary>
        /// Description is built here from ElementType, then the element's article and serial number
        /// when an element is given. Later changes to Element or ElementType do not update it.
        /// </summary>
        public OpTaskPaymentElement(TaskPaymentType PaymentType, TaskPaymentPartType ElementType, OpDepositoryElement Element, double? DefaultValue, double? Value, string Notes, int? IndexNbr)
        {
            this.ElementType = ElementType;
            this.DefaultValue = DefaultValue;
            this.Value = Value;
            this.Element = Element;
            this.IndexNbr = IndexNbr;
            this.PaymentType = PaymentType;
            this.Notes = Notes;

            // The enum's text is the base of Description. Without an element this is the whole
            // description.
            OpEnumObject enumObject = new OpEnumObject(ElementType);
            this.Description = enumObject.ToString();

            if (this.Element != null)
            {
                // Each suffix is added only when present, so a missing article or an empty serial
                // leaves no stray space or colon.
                if (this.Element.Article != null)
                    this.Description += " " + this.Element.Article.ToString();
                // Example: with an article and serial "A12" the result reads "<type> <article>:
                // A12"; with no article it reads "<type>: A12".
                var elementNbr = this.Element.ElementSerialNbr;
                if (!string.IsNullOrEmpty(elementNbr))
                    this.Description += ": " + elementNbr;
            }
        }

        #endregion

        #region methods
        public override string ToString()
        {
            return Description;
        }

        /// <summary>
        /// opcija za kopiranje objekta
        /// </summary>
        /// <param name="toCopy"></param>
        /// <param name="includeNavigationProperties"></param>
        /// <param name="includeCustomProperties"></param>
        public void Copy(OpTaskPaymentElement toCopy, bool includeNavigationProperties, bool includeCustomProperties,
            bool includeDataList, bool includeDynamicValues)
        {
            if (toCopy == null)
                return;

            this.PaymentType = toCopy.PaymentType;
            this.ElementType = toCopy.ElementType;
            this.DefaultValue = toCopy.DefaultValue;
            this.Value = toCopy.Value;
            this.Notes = toCopy.Notes;
            // Description is copied, not rebuilt, so it keeps the source's text even if the enum
            // text would now differ.
            this.Description = toCopy.Description;
            this.IndexNbr = toCopy.IndexNbr;

            // Element and Currency get new instances filled by their own Copy, so this object
            // holds its own copies of them. When the source has null, the current value here is
            // kept, not cleared.
            if (toCopy.Element != null)
            {
                this.Element = new OpDepositoryElement();
                this.Element.Copy(toCopy.Element, includeNavigationProperties,
                        includeCustomProperties, includeDataList, includeDynamicValues);
            }
                     

            if (toCopy.Currency != null)
            {
                this.Currency = new OpCurrency();
                this.Currency.Copy(toCopy.Currency, includeNavigationProperties,
                        includeCustomProperties, includeDataList, includeDynamicValues);
            }
            // OpState is copied by assignment, so both objects hold the same value.
            this.OpState = toCopy.OpState;
        }
        #endregion
    }
}
