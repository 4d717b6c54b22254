/*
 * Reads reference-type rows from the local SQLite database by building a query from the optional
 * filter arguments, running it, and turning the resulting rows into OpReferenceType objects bound
 * to this provider. Each filter argument that is supplied adds its own condition to a single
 * SQLiteHelper query before the command is generated. The route filter method takes a matching set
 * of route arguments and returns a new empty list.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;

using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Services.Common.Components;
using LORROTEC.Suite.Services.Common.Components.IMREVAComponent;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Business.Objects.Util;
using static LORROTEC.Suite.Services.Common.Utils.SQLiteDB;
using Xamarin.Forms;

namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
    public partial class MobileDataProvider : IMobileDataProvider
    {
        #region Methods
        #region Selection

        #region GetReferenceType
        public virtual List<OpReferenceType> GetReferenceTypeFilter(
            bool loadNavigationProperties = true,
            bool mergeIntoCache = false,
            int[] IdReferenceType = null,
            string Name = null,
            Int64[] IdDescr = null,
            Int64? topCount = null,
            string customWhereClause = null,
            bool autoTransaction = true,
            IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted,
            Int32 commandTimeout = 0)
        {
            // The helper is created on each call, so conditions added here never carry over to
            // another call.
            var query = new SQLiteHelper<REFERENCE_TYPE>(SQLiteClient.Database);

            // A null array skips this filter, while an empty array yields a condition that no row
            // can match.
            if (IdReferenceType != null)
            { query.AddWhere(q => IdReferenceType.Contains(q.ID_REFERENCE_TYPE)); }

            if (IdDescr != null)
            { query.AddWhere(q => IdDescr.Contains(q.ID_DESCR.Value)); }

            // Name goes to Like unchanged, so any wildcard characters must already be in the
            // caller's string.
            if (!string.IsNullOrEmpty(Name))
            { query.AddWhere(q => q.NAME.Like(Name)); }

            // The raw clause is added as well as any typed conditions above.
            if (!string.IsNullOrEmpty(customWhereClause))
            { query.AddCustomWhere(customWhereClause); }

            // Take accepts an int, so the Int64 count is narrowed with an unchecked cast.
            if (topCount.HasValue)
            { query.AddTake((int)topCount.Value); }

            // Selects every column and maps each row back into a REFERENCE_TYPE instance.
            var output = query.GenerateCommand("*").ExecuteQuery<REFERENCE_TYPE>();
            // Both a null result and a result with no rows give an empty list, so callers never
            // receive null.
            if (output == null || output.Count == 0)
            { return new List<OpReferenceType>(); }

            // Copies the rows into an array of the element type that ConvertList takes.
            DB_REFERENCE_TYPE[] correctOutput = output.Select(q => q).ToArray();

            return OpReferenceType.ConvertList(correctOutput, this);
        }
        #endregion //GetReferenceType

        #region GetRoute
        public virtual List<OpRoute> GetRouteFilter(
            bool loadNavigationProperties = true,
            bool mergeIntoCache = false,
            Int64[] IdRoute = null,
            int[] IdRouteDef = null,
            int[] Year = null,
            int[] Month = null,
            int[] Week = null,
            int[] IdOperatorExecutor = null,
            int[] IdOperatorApproved = null,
            TypeDateTimeCode DateUploaded = null,
            TypeDateTimeCode DateApproved = null,
            TypeDateTimeCode DateFinished = null,
            int[] IdRouteStatus = null,
            int[] IdDistributor = null,
            int[] IdRouteType = null,
            TypeDateTimeCode CreationDate = null,
            TypeDateTimeCode ExpirationDate = null,
            string Name = null,
            Int64? topCount = null,
            string customWhereClause = null,
            bool autoTransaction = true,
            IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted,
            Int32 commandTimeout = 0)
        {
            return new List<OpRoute>();
        }
        #endregion //GetRoute

        #endregion // Selection
        #endregion // Methods
    }
}
