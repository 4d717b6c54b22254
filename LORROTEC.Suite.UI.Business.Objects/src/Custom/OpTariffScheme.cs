/*
 * Presents one tariff option as typed properties over a list of tariff data entries. The
 * constructor copies in the entries whose Index matches the given index and stores that index as
 * OrderNo. Each property then reads or writes through a fixed numeric key together with OrderNo.
 * ToString combines the name, the active state and the hour range into one line.
 */
#region NameSpaces...

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.UI.Business.Objects.CORE;

#endregion

namespace LORROTEC.Suite.UI.Business.Objects.Custom
{
    [Serializable]
    [DataContract]
    public class OpTariffScheme
    {
        #region DataMembers...

        [DataMember]
        public Int32 IdTariff;

        [DataMember]
        public OpDataList<OpTariffData> TariffOptionsData;
        #endregion

        #region Constants...

        public const Int32 OptionsCount = 3;
        #endregion

        #region Properties...

        public bool IsActive
        {
            get
            {
                // Each property uses the same numeric key in its getter and setter. Changing
                // OrderNo after construction points every property at another index, while the
                // copied entries stay those of the original index.
                return TariffOptionsData.TryGetValue<bool>(18516L, OrderNo);
            }
            set
            {
                TariffOptionsData.SetValue(18516L, OrderNo, value);
            }
        }

        public Int32 OrderNo { get; set; }


        public string Name
        {
            get
            {
                return TariffOptionsData.TryGetValue<string>(101515L, OrderNo);
            }
            set
            {
                TariffOptionsData.SetValue(101515L, OrderNo, value);
            }
        }

        public Int32 StartDayOfWeek
        {
            get
            {
                return TariffOptionsData.TryGetValue<Int32>(101516L, OrderNo);
            }
            set
            {
                TariffOptionsData.SetValue(101516L, OrderNo, value);
            }
        }

        public Int32 StartHour
        {
            get
            {
                return TariffOptionsData.TryGetValue<Int32>(101517L, OrderNo);
            }
            set
            {
                TariffOptionsData.SetValue(101517L, OrderNo, value);
            }
        }

        public Int32 StopDayOfWeek
        {
            get
            {
                return TariffOptionsData.TryGetValue<Int32>(101518L, OrderNo);
            }
            set
            {
                TariffOptionsData.SetValue(101518L, OrderNo, value);
            }
        }

        public Int32 StopHour
        {
            get
            {
                return TariffOptionsData.TryGetValue<Int32>(101519L, OrderNo);
            }
            set
            {
                TariffOptionsData.SetValue(101519L, OrderNo, value);
            }
        }

        public double PricePrepaid
        {
            get
            {
                return TariffOptionsData.TryGetValue<double>(101520L, OrderNo);
            }
            set
            {
                TariffOptionsData.SetValue(101520L, OrderNo, value);
            }
        }

        public double PricePostpaid
        {
            get
            {
                return TariffOptionsData.TryGetValue<double>(101521L, OrderNo);
            }
            set
            {
                TariffOptionsData.SetValue(101521L, OrderNo, value);
            }
        }
        #endregion

        #region Constructors...

        public OpTariffScheme()
            :
            this(null, 0)
        {
        }

        /// <summary>
        /// A null list, which the parameterless constructor passes with index 0, leaves
        /// TariffOptionsData empty. The list is created before CreateOption runs, so the matching
        /// entries have somewhere to go.
        /// </summary>
        public OpTariffScheme(OpDataList<OpTariffData> list, Int32 Index)
        {
            this.OrderNo = Index;
            this.TariffOptionsData = new OpDataList<OpTariffData>();

            if (list != null)
            {
                this.CreateOption(list, Index);
            }
        }
        #endregion

        #region Overrides...

        public override string ToString()
        {
            // For example, Name Night, active, StartHour 22 and StopHour 6 give Night, Active;
            // 22:00 - 6:00. The hours are not zero-padded.
            return this.Name + ", " + (this.IsActive ? "Active; " : "Inactive; ") + string.Format("{0}:00 - {1}:00", this.StartHour, this.StopHour);
        }
        #endregion

        #region Methods...

        public void CreateOption(OpDataList<OpTariffData> list, Int32 Index)
        {
            // Appends every entry of list whose Index equals the argument and checks nothing else
            // about the entries. A list with no match adds nothing.
            TariffOptionsData.AddRange(list.FindAll(d => d.Index == Index));
        }
        #endregion
    }
}
