/*
 * Wraps a currency row with a symbol, a name and an optional link to a description, and acts as a
 * reference type whose key is the currency id and whose value is the object itself. The display
 * text, used by ToString and sorting, is the symbol, or the name when the symbol is blank.
 * ConvertList fetches each row's description with its own provider call, only when the row has a
 * description id. Copy overwrites the scalar fields from another currency and drops a cached
 * description that no longer matches.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using LORROTEC.Suite.Common;
using System.Globalization;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.UI.Business.Objects;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract]
    public class OpCurrency : DB_CURRENCY, IComparable, IReferenceType, IOpDescription, IEquatable<OpCurrency>, IOpChangeState
    {
        [DataMember]
        private OpDescr _Descr;

        public int IdCurrency
        {
            set { this.ID_CURRENCY = value; }
            get { return this.ID_CURRENCY; }
        }

        public String Symbol
        {
            set { this.SYMBOL = value; }
            get { return this.SYMBOL; }
        }

        public String Name
        {
            set { this.NAME = value; }
            get { return this.NAME; }
        }

        public long? IdDescr
        {
            set { this.ID_DESCR = value; }
            get { return this.ID_DESCR; }
        }


        public OpDescr Descr
        {
            // Null clears IdDescr to null rather than 0, since the description link is optional.
            set
            {
                this._Descr = value;
                this.ID_DESCR = value == null ? null : (long?)value.ID_DESCR;
            }
            get
            {
                return this._Descr;
            }
        }


        [DataMember]
        public OpChangeState OpState { get; set; }

        public OpCurrency()
        {
        }

        public OpCurrency(DB_CURRENCY clone)
            : base(clone)
        {
        }

        public override string ToString()
        {
            return GetDescription();
        }

        public static List<OpCurrency> ConvertList(DB_CURRENCY[] list, IDataProvider dataProvider)
        {
            return ConvertList(list, dataProvider, true);
        }
        public static List<OpCurrency> ConvertList(DB_CURRENCY[] list, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            List<OpCurrency> ret = new List<OpCurrency>(list.Length);
            // Descriptions are fetched one row at a time inside this loop, so a list of n rows
            // that have description ids makes n provider calls.
            foreach (DB_CURRENCY db_object in list)
            {
                OpCurrency obj = new OpCurrency(db_object);
                if (loadNavigationProperties)
                {
                    if(db_object.ID_DESCR.HasValue)
                        obj.Descr = dataProvider.GetDescr(db_object.ID_DESCR.Value);
                }
                ret.Add(obj);
            }
            LoadCustomData(ref ret, dataProvider);

            return ret;
        }

        private static void LoadCustomData(ref List<OpCurrency> list, IDataProvider dataProvider)
        {
        }

        /// <summary>
        /// Returns without change when the source is null.
        /// </summary>
        public void Copy(OpCurrency toCopy, bool includeNavigationProperties, bool includeCustomProperties, bool includeDataList, bool includeDynamicValues)
        {
            if (toCopy == null)
            {
                return;
            }

            IdCurrency = toCopy.IdCurrency;
            Symbol = toCopy.Symbol;
            Name = toCopy.Name;
            IdDescr = toCopy.IdDescr;
            // IdDescr is set through the plain property, which leaves _Descr alone, so a cached
            // description for the old id is dropped here; e.g. a cached id 4 with copied id 9 is
            // cleared, while a match on 4 is kept.
            if (_Descr != null && _Descr.ID_DESCR != IdDescr)
                _Descr = null;
            // The target also takes over the source's change state.
            OpState = toCopy.OpState;
        }

        /// <summary>
        /// If SYMBOL is blank and NAME is null, ToString returns null and this yields 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpCurrency)
            {
                if (this.ToString() != null)
                {
                    return this.ToString().CompareTo((obj as OpCurrency).ToString());
                }
                return 0;
            }
            return 0;
        }

        public bool Equals(OpCurrency other)
        {
            if (other == null)
            {
                return false;
            }
            else
            {
                return this.IdCurrency.Equals(other.IdCurrency);
            }
        }

        /// <summary>
        /// The key is the int currency id, boxed as an object.
        /// </summary>
        public object GetReferenceKey()
        {
            return IdCurrency;
        }

        public object GetReferenceValue()
        {
            return this;
        }

        public LORROTEC.Suite.Common.Enums.ReferenceType GetReferenceType()
        {
            return LORROTEC.Suite.Common.Enums.ReferenceType.CORE_Currency;
        }

        /// <summary>
        /// Symbols that are empty or only whitespace count as blank, e.g. symbol " " with name
        /// "Euro" gives "Euro".
        /// </summary>
        public string GetDescription(CultureInfo cultureInfo = null)
        {
            if (System.String.IsNullOrWhiteSpace(SYMBOL))
                return NAME;

            return SYMBOL;
        }
    }
}
