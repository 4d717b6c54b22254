/*
 * Wraps a DB_ACTION_HISTORY_DATA row as a business object identified by ID_ACTION_HISTORY_DATA,
 * exposing the row's columns under readable property names. ConvertList turns an array of rows
 * into wrapped objects and then runs the navigation and custom-data hooks, though for this type
 * both hooks leave the objects unchanged. Equality, hashing and the == and != operators all rest
 * on the id alone, while sorting compares the ToString text.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract]
    public class OpActionHistoryData : DB_ACTION_HISTORY_DATA, IComparable, IEquatable<OpActionHistoryData>, IOpChangeState
    {
        public Int64 IdActionHistoryData { get { return ID_ACTION_HISTORY_DATA; } set { ID_ACTION_HISTORY_DATA = value; } }
        public Int32 ArgNbr { get { return ARG_NBR; } set { ARG_NBR = value; } }
        public Object Value { get { return VALUE; } set { VALUE = value; } }

        /// <summary>
        /// OpState is a [DataMember], so the change state travels with the data contract; nothing
        /// in this class sets it, so new and converted objects hold the enum's default value.
        /// </summary>
        [DataMember]
        public OpChangeState OpState { get; set; }

        #region Ctors

        public OpActionHistoryData() : base() { }
        public OpActionHistoryData(DB_ACTION_HISTORY_DATA clone) : base(clone) { }

        #endregion

        public override string ToString()
        {
            return "ActionHistoryData [" + IdActionHistoryData + "]";
        }

        #region Convert

        public static List<OpActionHistoryData> ConvertList(DB_ACTION_HISTORY_DATA[] list, IDataProvider dataProvider)
        {
            return ConvertList(list, dataProvider, true);
        }

        public static List<OpActionHistoryData> ConvertList(DB_ACTION_HISTORY_DATA[] list, IDataProvider dataProvider, Boolean loadNavigationProperties)
        {
            // The list capacity is the array length, so a null array throws here before any row is
            // wrapped. An empty array yields an empty list, which both load hooks skip.
            List<OpActionHistoryData> result = new List<OpActionHistoryData>(list.Length);
            foreach (DB_ACTION_HISTORY_DATA item in list)
            {
                OpActionHistoryData opItem = new OpActionHistoryData(item);
                result.Add(opItem);
            }

            // Navigation loading is optional, but LoadCustomData below runs on every call.
            if (loadNavigationProperties)
            {
                OpActionHistoryData.LoadNavigationProperties(ref result, dataProvider);
            }

            OpActionHistoryData.LoadCustomData(ref result, dataProvider);

            return result;
        }


        #endregion

        #region Load Members

        /// <summary>
        /// Can be called on its own after ConvertList was run with loadNavigationProperties false;
        /// here the loop has no body, so only the null and empty guard takes effect.
        /// </summary>
        public static void LoadNavigationProperties(ref List<OpActionHistoryData> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {
                foreach (var item in list)
                {
                }
            }
        }

        private static void LoadCustomData(ref List<OpActionHistoryData> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {
            }
        }

        #endregion

        #region Sort Comparision

        public Int32 CompareTo(object obj)
        {
            if (obj is OpActionHistoryData)
            {
                // Compares the "ActionHistoryData [id]" strings, so ids order as text: id 10 gives
                // "[10]", which sorts before id 9's "[9]" because '1' comes before '9'. Any other
                // argument type compares as 0.
                if (ToString() != null) return ToString().CompareTo((obj as OpActionHistoryData).ToString());
                else return 0;
            }
            else return 0;
        }

        #endregion

        #region Equals, Operator ==, Operator !=, GetHashCode

        public Boolean Equals(OpActionHistoryData other)
        {
            if (other == null) return false;

            if (IdActionHistoryData.Equals(other.IdActionHistoryData)) return true; else return false;
        }

        public override Boolean Equals(Object obj)
        {
            // Any argument that is not an OpActionHistoryData, including null, falls through to
            // base.Equals.
            if (obj is OpActionHistoryData) return IdActionHistoryData == (obj as OpActionHistoryData).IdActionHistoryData; else return base.Equals(obj);
        }

        public static Boolean operator ==(OpActionHistoryData left, OpActionHistoryData right)
        {
            // Handles a null left side without calling Equals, so null == null is true and null ==
            // x is false.
            if (ReferenceEquals(left, null)) return ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static Boolean operator !=(OpActionHistoryData left, OpActionHistoryData right)
        {
            if (ReferenceEquals(left, null)) return !ReferenceEquals(right, null);
            return !left.Equals(right);
        }

        public override Int32 GetHashCode()
        {
            // Hashes the same id that Equals compares, so equal objects always share a hash code
            // and the type works as a dictionary key.
            return IdActionHistoryData.GetHashCode();
        }

        #endregion
    }
}
