/*
 * Runs filtered reads against the local SQLite database for data type formats, data type groups,
 * data-type-in-group rows and depository elements. Each method creates a SQLiteHelper over one
 * table and adds a where condition for every filter argument that is non-null, or a non-empty
 * string. It then adds the optional raw where clause and a row limit, generates and runs the
 * command, and turns the rows into business objects through the matching ConvertList. Each method
 * passes this provider to ConvertList so the conversion can call back into it. A null or empty
 * query result gives a new empty list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using System.Linq;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Services.Common.Components.IMREVAComponent;
using LORROTEC.Suite.UI.Mobile.Common.Logger;

namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
	public partial class MobileDataProvider : LORROTEC.Suite.UI.Business.Objects.Util.IMobileDataProvider
	{
		/// <summary>
		/// Reads DATA_TYPE_FORMAT rows. Unlike the other readers here, it writes no log entry
		/// before querying, and it gives ConvertList only the rows and this provider.
		/// </summary>
		public virtual List<OpDataTypeFormat> GetDataTypeFormatFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, int[] IdDataTypeFormat = null, long[] IdDescr = null, int[] TextMinLength = null, int[] TextMaxLength = null, int[] NumberMinPrecision = null, int[] NumberMaxPrecision = null, int[] NumberMinScale = null, int[] NumberMaxScale = null, double[] NumberMinValue = null, double[] NumberMaxValue = null, string DatetimeFormat = null, string RegularExpression = null, bool? IsRequired = null, int[] IdUniqueType = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
		{		
			// The helper is bound to SQLiteClient.Database and collects the conditions added
			// below, which GenerateCommand then turns into one command.
			var lOpDataTypeFormat = new SQLiteHelper<LORROTEC.Suite.Services.Common.Utils.SQLiteDB.DATA_TYPE_FORMAT>(SQLiteClient.Database);
			// Array filters test membership. A null array adds no condition, but a non-null empty
			// array still adds one. For example, IdDataTypeFormat = {3, 7} keeps only formats with
			// ID 3 or 7.
			if (IdDataTypeFormat != null)
				lOpDataTypeFormat.AddWhere(q => IdDataTypeFormat.Contains(q.ID_DATA_TYPE_FORMAT));
			if (IdDescr != null)
				lOpDataTypeFormat.AddWhere(q => IdDescr.Contains((long)q.ID_DESCR));
			if (TextMinLength != null)
				lOpDataTypeFormat.AddWhere(q => TextMinLength.Contains((int)q.TEXT_MIN_LENGTH));
			if (TextMaxLength != null)
				lOpDataTypeFormat.AddWhere(q => TextMaxLength.Contains((int)q.TEXT_MAX_LENGTH));
			if (NumberMinPrecision != null)
				lOpDataTypeFormat.AddWhere(q => NumberMinPrecision.Contains((int)q.NUMBER_MIN_PRECISION));
			if (NumberMaxPrecision != null)
				lOpDataTypeFormat.AddWhere(q => NumberMaxPrecision.Contains((int)q.NUMBER_MAX_PRECISION));
			if (NumberMinScale != null)
				lOpDataTypeFormat.AddWhere(q => NumberMinScale.Contains((int)q.NUMBER_MIN_SCALE));
			if (NumberMaxScale != null)
				lOpDataTypeFormat.AddWhere(q => NumberMaxScale.Contains((int)q.NUMBER_MAX_SCALE));
			if (NumberMinValue != null)
				lOpDataTypeFormat.AddWhere(q => NumberMinValue.Contains((double)q.NUMBER_MIN_VALUE));
			if (NumberMaxValue != null)
				lOpDataTypeFormat.AddWhere(q => NumberMaxValue.Contains((double)q.NUMBER_MAX_VALUE));
			// A null or empty string adds no condition, so "" does not restrict DATETIME_FORMAT. A
			// non-empty value is matched through Like, not by equality.
			if (!string.IsNullOrEmpty(DatetimeFormat))
				lOpDataTypeFormat.AddWhere(q => q.DATETIME_FORMAT.Like(DatetimeFormat));
			if (!string.IsNullOrEmpty(RegularExpression))
				lOpDataTypeFormat.AddWhere(q => q.REGULAR_EXPRESSION.Like(RegularExpression));
			// A null IsRequired keeps both required and optional formats. True or false keeps only
			// rows whose IS_REQUIRED equals that value.
			if (IsRequired != null)
				lOpDataTypeFormat.AddWhere(q => q.IS_REQUIRED == (bool)IsRequired);
			if (IdUniqueType != null)
				lOpDataTypeFormat.AddWhere(q => IdUniqueType.Contains((int)q.ID_UNIQUE_TYPE));
			// The raw clause text goes to the helper unchanged, after all the typed conditions.
			if (!string.IsNullOrEmpty(customWhereClause))
				lOpDataTypeFormat.AddCustomWhere(customWhereClause);
			// topCount is narrowed to int before AddTake limits the rows returned. Null means no
			// limit.
			if (topCount != null)
				lOpDataTypeFormat.AddTake((int)topCount);

			var result = lOpDataTypeFormat.GenerateCommand().ExecuteQuery<LORROTEC.Suite.Services.Common.Utils.SQLiteDB.DATA_TYPE_FORMAT>();
			// A null result and a zero-row result both return a fresh list, so in these cases
			// callers get an empty list to enumerate, not null.
			if (result == null || result.Count == 0)
				return new List<OpDataTypeFormat>();

			// The query selects each row unchanged. It only materialises the rows into the array
			// that ConvertList takes.
			var ds = (from q in result
				select q).ToArray();
			return Objects.CORE.OpDataTypeFormat.ConvertList(ds, this);
		}
		/// <summary>
		/// Reads DATA_TYPE_GROUP rows after logging the SQLite read. It forwards
		/// loadNavigationProperties and loadCustomData so the conversion decides how much related
		/// data to load.
		/// </summary>
		public virtual List<OpDataTypeGroup> GetDataTypeGroupFilter(bool loadNavigationProperties = true, bool loadCustomData = true, bool mergeIntoCache = false, int[] IdDataTypeGroup = null, int[] IdDataTypeGroupType = null, int[] IdReferenceType = null, string Name = null, int[] IdParentGroup = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
		{		
            MobileLogger.Log(EventID.DataProvider.GetMethod.GetDataFromSQLite);
            
			var lOpDataTypeGroup = new SQLiteHelper<LORROTEC.Suite.Services.Common.Utils.SQLiteDB.DATA_TYPE_GROUP>(SQLiteClient.Database);
			if (IdDataTypeGroup != null)
				lOpDataTypeGroup.AddWhere(q => IdDataTypeGroup.Contains(q.ID_DATA_TYPE_GROUP));
			if (IdDataTypeGroupType != null)
				lOpDataTypeGroup.AddWhere(q => IdDataTypeGroupType.Contains(q.ID_DATA_TYPE_GROUP_TYPE));
			if (IdReferenceType != null)
				lOpDataTypeGroup.AddWhere(q => IdReferenceType.Contains((int)q.ID_REFERENCE_TYPE));
			// Name is matched with Like only when it is non-empty. For example, Name = null or ""
			// returns groups of every name.
			if (!string.IsNullOrEmpty(Name))
				lOpDataTypeGroup.AddWhere(q => q.NAME.Like(Name));
			// For example, IdParentGroup = {5} keeps only groups whose ID_PARENT_GROUP is 5.
			if (IdParentGroup != null)
				lOpDataTypeGroup.AddWhere(q => IdParentGroup.Contains((int)q.ID_PARENT_GROUP));
			if (!string.IsNullOrEmpty(customWhereClause))
				lOpDataTypeGroup.AddCustomWhere(customWhereClause);
			if (topCount != null)
				lOpDataTypeGroup.AddTake((int)topCount);

			var result = lOpDataTypeGroup.GenerateCommand().ExecuteQuery<LORROTEC.Suite.Services.Common.Utils.SQLiteDB.DATA_TYPE_GROUP>();
			if (result == null || result.Count == 0)
				return new List<OpDataTypeGroup>();

			var ds = (from q in result
				select q).ToArray();
			// Inside this method, the two load flags are used only by this conversion call.
			return Objects.CORE.OpDataTypeGroup.ConvertList(ds, this, loadNavigationProperties, loadCustomData);
		}
		public virtual List<OpDataTypeGroupType> GetDataTypeGroupTypeFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, int[] IdDataTypeGroupType = null, string Name = null, long[] IdDescr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
		{		
			return new List<OpDataTypeGroupType>();
		}
		/// <summary>
		/// Unlike the other readers here, this method is not virtual, and autoTransaction defaults
		/// to false rather than true.
		/// </summary>
		public List<OpDataTypeInGroup> GetDataTypeInGroupFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, int[] IdDataTypeGroup = null, long[] IdDataType = null, int[] OrderNbr = null, long[] IdDescr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
		{		
            MobileLogger.Log(EventID.DataProvider.GetMethod.GetDataFromSQLite);
            
			var lOpDataTypeInGroup = new SQLiteHelper<LORROTEC.Suite.Services.Common.Utils.SQLiteDB.DATA_TYPE_IN_GROUP>(SQLiteClient.Database);
			if (IdDataTypeGroup != null)
				lOpDataTypeInGroup.AddWhere(q => IdDataTypeGroup.Contains(q.ID_DATA_TYPE_GROUP));
			if (IdDataType != null)
				lOpDataTypeInGroup.AddWhere(q => IdDataType.Contains(q.ID_DATA_TYPE));
			// OrderNbr matches exact order numbers, not a range. For example, {1, 2} keeps only
			// rows whose ORDER_NBR is 1 or 2.
			if (OrderNbr != null)
				lOpDataTypeInGroup.AddWhere(q => OrderNbr.Contains((int)q.ORDER_NBR));
			if (IdDescr != null)
				lOpDataTypeInGroup.AddWhere(q => IdDescr.Contains((long)q.ID_DESCR));
			if (!string.IsNullOrEmpty(customWhereClause))
				lOpDataTypeInGroup.AddCustomWhere(customWhereClause);
			if (topCount != null)
				lOpDataTypeInGroup.AddTake((int)topCount);

			var result = lOpDataTypeInGroup.GenerateCommand().ExecuteQuery<LORROTEC.Suite.Services.Common.Utils.SQLiteDB.DATA_TYPE_IN_GROUP>();
			if (result == null || result.Count == 0)
				return new List<OpDataTypeInGroup>();

			var ds = (from q in result
				select q).ToArray();
			// Here ConvertList gets a fixed true along with the caller's autoTransaction,
			// transactionLevel and commandTimeout, so in this method those arguments reach the
			// conversion.
			return Objects.CORE.OpDataTypeInGroup.ConvertList(ds, this, loadNavigationProperties, true, autoTransaction, transactionLevel, commandTimeout);
		}
		/// <summary>
		/// Reads DEPOSITORY_ELEMENT rows after logging the SQLite read. Of the methods here, it
		/// accepts the widest set of filters, including date ranges and state flags.
		/// </summary>
		public virtual List<OpDepositoryElement> GetDepositoryElementFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, int[] IdDepositoryElement = null, long[] IdLocation = null, int[] IdTask = null, int[] IdPackage = null, long[] IdArticle = null, int[] IdDeviceTypeClass = null, int[] IdDeviceStateType = null, long[] SerialNbr = null, Data.DB.TypeDateTimeCode StartDate = null, Data.DB.TypeDateTimeCode EndDate = null, bool? Removed = null, bool? Ordered = null, bool? Accepted = null, string Notes = null, string ExternalSn = null, int[] IdReference = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0, bool loadDeviceDetails = false)
		{		
            MobileLogger.Log(EventID.DataProvider.GetMethod.GetDataFromSQLite);
            
			var lOpDepositoryElement = new SQLiteHelper<LORROTEC.Suite.Services.Common.Utils.SQLiteDB.DEPOSITORY_ELEMENT>(SQLiteClient.Database);
			if (IdDepositoryElement != null)
				lOpDepositoryElement.AddWhere(q => IdDepositoryElement.Contains(q.ID_DEPOSITORY_ELEMENT));
			if (IdLocation != null)
				lOpDepositoryElement.AddWhere(q => IdLocation.Contains((long)q.ID_LOCATION));
			if (IdTask != null)
				lOpDepositoryElement.AddWhere(q => IdTask.Contains((int)q.ID_TASK));
			if (IdPackage != null)
				lOpDepositoryElement.AddWhere(q => IdPackage.Contains((int)q.ID_PACKAGE));
			if (IdPackage != null)
				lOpDepositoryElement.AddWhere(q => IdPackage.Contains((int)q.ID_PACKAGE));
			if (IdArticle != null)
				lOpDepositoryElement.AddWhere(q => IdArticle.Contains(q.ID_ARTICLE));
			if (IdDeviceTypeClass != null)
				lOpDepositoryElement.AddWhere(q => IdDeviceTypeClass.Contains(q.ID_DEVICE_TYPE_CLASS));
			if (IdDeviceStateType != null)
				lOpDepositoryElement.AddWhere(q => IdDeviceStateType.Contains(q.ID_DEVICE_STATE_TYPE));
			if (SerialNbr != null)
				lOpDepositoryElement.AddWhere(q => SerialNbr.Contains((long)q.SERIAL_NBR));
			// A date filter adds a condition only when its TypeDateTimeCode is non-null. It passes
			// that value's DateTime1, DateTime2 and Mode, along with the row's date, to
			// CompareTypeDateTimeCodeToDateTime, which decides whether the row matches.
			if (StartDate != null)
				lOpDepositoryElement.AddWhere(q => CompareTypeDateTimeCodeToDateTime(StartDate.DateTime1, StartDate.DateTime2, StartDate.Mode, q.START_DATE));
			if (EndDate != null)
				lOpDepositoryElement.AddWhere(q => CompareTypeDateTimeCodeToDateTime(EndDate.DateTime1, EndDate.DateTime2, EndDate.Mode, q.END_DATE.Value));
			// Each flag filter has three states: null leaves the column unfiltered, while true or
			// false keeps only rows with that value.
			if (Removed != null)
				lOpDepositoryElement.AddWhere(q => q.REMOVED == (bool)Removed);
			if (Ordered != null)
				lOpDepositoryElement.AddWhere(q => q.ORDERED == (bool)Ordered);
			if (Accepted != null)
				lOpDepositoryElement.AddWhere(q => q.ACCEPTED == (bool)Accepted);
			// ExternalSn is matched with Like, and only when it is non-empty.
			if (!string.IsNullOrEmpty(ExternalSn))
				lOpDepositoryElement.AddWhere(q => q.EXTERNAL_SN.Like(ExternalSn));
			if (IdReference != null)
				lOpDepositoryElement.AddWhere(q => IdReference.Contains((int)q.ID_REFERENCE));
			if (!string.IsNullOrEmpty(customWhereClause))
				lOpDepositoryElement.AddCustomWhere(customWhereClause);
			if (topCount != null)
				lOpDepositoryElement.AddTake((int)topCount);

			// ExecuteQuery maps each returned row onto the DEPOSITORY_ELEMENT table class before
			// the empty check below.
			var result = lOpDepositoryElement.GenerateCommand().ExecuteQuery<LORROTEC.Suite.Services.Common.Utils.SQLiteDB.DEPOSITORY_ELEMENT>();
			if (result == null || result.Count == 0)
				return new List<OpDepositoryElement>();

			var ds = (from q in result
				select q).ToArray();
			// The conversion receives loadNavigationProperties followed by a fixed false as its
			// last argument.
			return Objects.CORE.OpDepositoryElement.ConvertList(ds, this, loadNavigationProperties, false);
		}
	}
}
