/*
 * Keeps process-wide static settings (culture, module, logged operator, and one server name per
 * database) and offers logging overloads that fill in defaults and pass everything to
 * LORROTECLog.AddToLog with the current Module. LogSuccess and LogError put the operator's login
 * and the server name chosen by the DataBase value in front of the other parameters.
 * LoggedOperator therefore has to be set before either is called, or reading its Login throws.
 * GetSystemType maps type names to CLR types, and CreateInCustomWhereClause builds SQL IN clauses
 * of limited length.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Business.Objects.Util;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
	public partial class MobileDataProvider : IMobileDataProvider, IDataProvider
	{
	}
}
namespace LORROTEC.Suite.UI.Business.Components.CORE
{
	public class BaseComponent
	{
		/// <summary>
		/// CORE is 1, so DW is 2 and DAQ is 3; an undefined value such as 0 falls to the default
		/// branches below and logs an empty server name.
		/// </summary>
		public enum DataBase
		{
			CORE = 1,
			DW,
			DAQ
		}

		public static bool LogCustomEvents;

		private static CultureInfo _CultureInfo { get; set; }

		/// <summary>
		/// The setter also sets ResourcesText.Culture, so resource text follows the same culture as
		/// this property.
		/// </summary>
		public static CultureInfo CultureInfo
		{
			get
			{
				return _CultureInfo;
			}
			set
			{
				_CultureInfo = value;
				ResourcesText.Culture = value;
			}
		}

		public static LORROTEC.Suite.Common.Enums.Module Module { get; set; }

		public static OpOperator LoggedOperator { get; set; }

		public static string ServerCORE { get; set; }

		public static string ServerDAQ { get; set; }

		public static string ServerDW { get; set; }

		/// <summary>
		/// These overloads default to DW and to useDefaultLogLevel true, while LogSuccess and
		/// LogError default to false.
		/// </summary>
		public static void Log(LogData logData, params object[] paramsObj)
		{
			BaseComponent.Log(logData, BaseComponent.DataBase.DW, true, paramsObj);
		}

		public static void Log(LogData logData, bool useDefaultLogLevel, params object[] paramsObj)
		{
			BaseComponent.Log(logData, BaseComponent.DataBase.DW, useDefaultLogLevel, paramsObj);
		}

		public static void Log(LogData logData, BaseComponent.DataBase dataBase, bool useDefaultLogLevel, params object[] paramsObj)
		{
			LORROTECLog.AddToLog(BaseComponent.Module, useDefaultLogLevel, logData, paramsObj);
		}

		public static void LogSuccess(LogData logData, object objectID)
		{
			BaseComponent.LogSuccess(logData, objectID, BaseComponent.DataBase.DW);
		}

		public static void LogSuccess(LogData logData, object objectID, BaseComponent.DataBase dataBase)
		{
			BaseComponent.LogSuccess(logData, objectID, dataBase, false);
		}

		/// <summary>
		/// The parameters reach the log as login, server name and objectID, in that order.
		/// </summary>
		public static void LogSuccess(LogData logData, object objectID, BaseComponent.DataBase dataBase, bool useDefaultLogLevel)
		{
			string serverApp;
			switch (dataBase)
			{
			case BaseComponent.DataBase.CORE:
				serverApp = BaseComponent.ServerCORE;
				break;
			case BaseComponent.DataBase.DW:
				serverApp = BaseComponent.ServerDW;
				break;
			case BaseComponent.DataBase.DAQ:
				serverApp = BaseComponent.ServerDAQ;
				break;
			default:
				serverApp = "";
				break;
			}
			LORROTECLog.AddToLog(BaseComponent.Module, useDefaultLogLevel, logData, new object[]
            {
                BaseComponent.LoggedOperator.Login,
                serverApp,

                objectID
            });
		}

		public static void LogError(LogData logData, string errorMessage)
		{
			BaseComponent.LogError(logData, errorMessage, BaseComponent.DataBase.DW);
		}

		public static void LogError(LogData logData, string errorMessage, BaseComponent.DataBase dataBase)
		{
			BaseComponent.LogError(logData, null, errorMessage, dataBase);
		}

		public static void LogError(LogData logData, object objectID, string errorMessage)
		{
			BaseComponent.LogError(logData, objectID, errorMessage, BaseComponent.DataBase.DW);
		}

		public static void LogError(LogData logData, object objectID, string errorMessage, BaseComponent.DataBase dataBase)
		{
			BaseComponent.LogError(logData, objectID, errorMessage, dataBase, false);
		}

		/// <summary>
		/// A null objectID is left out of the array, so errorMessage moves from fourth to third
		/// position; the server name is chosen the same way as in LogSuccess.
		/// </summary>
		public static void LogError(LogData logData, object objectID, string errorMessage, BaseComponent.DataBase dataBase, bool useDefaultLogLevel)
		{
			string serverApp;
			switch (dataBase)
			{
			case BaseComponent.DataBase.CORE:
				serverApp = BaseComponent.ServerCORE;
				break;
			case BaseComponent.DataBase.DW:
				serverApp = BaseComponent.ServerDW;
				break;
			case BaseComponent.DataBase.DAQ:
				serverApp = BaseComponent.ServerDAQ;
				break;
			default:
				serverApp = "";
				break;
			}
			if (objectID == null)
			{
				LORROTECLog.AddToLog(BaseComponent.Module, useDefaultLogLevel, logData, new object[]
                {
                    BaseComponent.LoggedOperator.Login,
                    serverApp,

                    errorMessage
                });
				return;
			}
			LORROTECLog.AddToLog(BaseComponent.Module, useDefaultLogLevel, logData, new object[]
            {
                BaseComponent.LoggedOperator.Login,
                serverApp,
                objectID,
                errorMessage
            });
		}

		/// <summary>
		/// Matching ignores case through ToLower, and any name not listed, for example "decimal",
		/// falls back to string.
		/// </summary>
		public static Type GetSystemType(string type)
		{
			string text = type.ToLower();
			switch (text)
			{
			case "bigint":
			case "long":
				return typeof(long);
			case "boolean":
				return typeof(bool);
			case "datetime":
				return typeof(DateTime);
			case "float":
				return typeof(float);
			case "integer":
			case "int":
				return typeof(int);
			case "string":
				return typeof(string);
			}
			return typeof(string);
		}

		/// <summary>
		/// Null entries are dropped, and with no field name or no non-null values the result is an
		/// empty list. Only the first remaining value's type decides whether every value is quoted.
		/// Example: field "Id" with 1 and 2 gives "[Id] IN (1,2)", and field "Name" with O'Hara
		/// gives "[Name] IN ('O''Hara')".
		/// </summary>
		public static List<string> CreateInCustomWhereClause(string fieldName, List<object> customWhereClauseList)
		{
			List<string> list = new List<string>();
			if (!string.IsNullOrEmpty(fieldName) && customWhereClauseList != null && customWhereClauseList.Count((object c) => c != null) > 0)
			{
				customWhereClauseList = customWhereClauseList.Where((object c) => c != null).ToList<object>();
				bool quoteValues = customWhereClauseList[0].GetType() == typeof(string);
				fieldName = fieldName.Trim();
				if (!fieldName.StartsWith("["))
				{
					fieldName = "[" + fieldName;
				}
				if (!fieldName.EndsWith("]"))
				{
					fieldName += "]";
				}
				string clause = fieldName + " IN (";
				foreach (object current in customWhereClauseList)
				{
					string literal = current.ToString();
					if (quoteValues)
					{
						literal = "'" + literal.Replace("'", "''") + "'";
					}
					literal += ",";
					// If adding the next literal would take the clause past 3500 characters, the
					// trailing comma is replaced by a closing parenthesis, the clause is stored
					// and a fresh one starts, so long lists yield several clauses.
					if ((clause + literal).Length > 3500)
					{
						clause = clause.Substring(0, clause.Length - 1);
						clause += ")";
						list.Add(clause);
						clause = fieldName + " IN (";
					}
					clause += literal;
				}
				// Replaces the last comma with the closing parenthesis.
				clause = clause.Substring(0, clause.Length - 1);
				clause += ")";
				list.Add(clause);
			}
			return list;
		}
	}
}
