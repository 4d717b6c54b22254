/*
 * Wraps one archived data row as a business object that adds typed views of its raw value, links
 * it to its data type and packet, and converts analog values between units. ConvertList builds
 * objects from rows and can batch-load data types and packets through the data provider by
 * distinct ids. It then gives each object its own clone of the data type's unit. Setting DataType
 * or Packet also writes the matching id field, so the links and ids stay in step. ChangeUnit
 * changes the caller's list in place, rewriting Unit and Value for analog data types whose old and
 * new units share a base unit.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.DAQ
{
	// DataMembers: DataType (OpDataType), Packet (OpPacket)
	[Serializable]
	[DataContract]
	public class OpDataArch : Data.DB.DAQ.DB_DATA_ARCH, IComparable, IEquatable<OpDataArch>, IOpData, IOpChangeState, IOpDataProvider
	{
		/// <summary>
		/// Both link fields are data-contract members, so a serialized object carries its data type
		/// and packet along with the row fields.
		/// </summary>
		[DataMember]
		private OpDataType _DataType = default(OpDataType);
		[DataMember]
		private OpPacket _Packet = default(OpPacket);
		/// <summary>
		/// These properties read and write the inherited row fields directly, so a change through
		/// either name affects the same data.
		/// </summary>
		public long IdDataArch { get => ID_DATA_ARCH; set => ID_DATA_ARCH = value; }
		public long SerialNbr { get => SERIAL_NBR; set => SERIAL_NBR = value; }
		public long IdDataType { get => ID_DATA_TYPE; set => ID_DATA_TYPE = value; }
		public int? IndexNbr { get => INDEX_NBR; set => INDEX_NBR = value; }
		public object Value { get => VALUE; set => VALUE = value; }
		public DateTime Time { get => TIME; set => TIME = value; }
		public long IdPacket { get => ID_PACKET; set => ID_PACKET = value; }
		public bool IsAction { get => IS_ACTION; set => IS_ACTION = value; }
		public bool IsAlarm { get => IS_ALARM; set => IS_ALARM = value; }
		/// <summary>
		/// Assigning null here resets ID_DATA_TYPE to 0, so clearing the link also loses the
		/// original id; the Packet setter below does the same with ID_PACKET.
		/// </summary>
		public OpDataType DataType { get => _DataType; set { _DataType = value; ID_DATA_TYPE = (value == null) ? 0 : value.ID_DATA_TYPE; } }
		public OpPacket Packet { get => _Packet; set { _Packet = value; ID_PACKET = (value == null) ? 0 : value.ID_PACKET; } }

		// from interface: IOpData

		public long IdData { get => IdDataArch; set => IdDataArch = value; }
		/// <summary>
		/// Index and ReferencedObject carry no DataMember attribute, so data-contract serialization
		/// leaves them out.
		/// </summary>
		public int Index { get; set; }
		[DataMember]
		public OpChangeState OpState { get; set; }
		public object ReferencedObject { get; set; } // genericni pointer na bilo koji objekat

		// data members (common variables)
		[DataMember]
		public OpUnit Unit { get; set; }
		/// <summary>
		/// The unit suffix appears only when DataType and Unit are both set and the unit name is
		/// non-empty. For example, Value 12.5 with unit "bar" gives "12.5 [bar]", with the number
		/// formatted in the current culture; otherwise this returns Value.ToString(), or null.
		/// </summary>
		public string ValueUnit
		{
			get
			{
				if (DataType != null && Unit != null && !String.IsNullOrEmpty(Unit.Name))
				{
					return String.Format("{0} [{1}]", Value, Unit.Name);
				}
				return (Value != null) ? Value.ToString() : null;
			}
		}
		/// <summary>
		/// These getters swallow conversion errors and return null instead. Decimal, double and
		/// long go through Convert, so a numeric string such as "42" converts using the current
		/// culture, while ValueDateTime and ValueBool return a value only when Value already holds
		/// that type.
		/// </summary>
		public decimal? ValueDecimal { get { try { if (Value != null) return Convert.ToDecimal(Value); } catch { } return null; } }
		public double? ValueDouble { get { try { if (Value != null) return Convert.ToDouble(Value); } catch { } return null; } }
		public long? ValueLong { get { try { if (Value != null) return Convert.ToInt64(Value); } catch { } return null; } }
		public DateTime? ValueDateTime { get { try { if (Value != null && Value is DateTime) return Convert.ToDateTime(Value); } catch { } return null; } }
		public bool? ValueBool { get { try { if (Value != null && Value is bool) return Convert.ToBoolean(Value); } catch { } return null; } }
		public string ValueString { get { try { if (Value != null) return Value.ToString(); } catch { } return null; } }

		#region constructors

		public OpDataArch()
		{
		}
		/// <summary>
		/// DataType, Packet and Unit stay null after this constructor until ConvertList or
		/// AssignReferences fills them.
		/// </summary>
		public OpDataArch(Data.DB.DAQ.DB_DATA_ARCH clone) : base(clone)
		{
		}

		#endregion

		/// <summary>
		/// CompareTo sorts by this text, so ordering is by string and not by number: "DataArch
		/// [10]" comes before "DataArch [9]".
		/// </summary>
		public override string ToString()
		{
			return "DataArch [" + IdDataArch.ToString() + "]";
		}
		// convert list of DB/TRANS objects to list of BUS objects
		// loadNavigationProperties je false kada zelimo brze vreme izvrsavanja (kada nam ne trebaju dodatni obavezni podaci za taj BUS objekat)
		// zbog brzine, svaki konvertor ucitava maksimalno dva nivoa podataka

		public static List<OpDataArch> ConvertList(Data.DB.DAQ.DB_DATA_ARCH[] db_objects, IDataProvider dataProvider)
		{
			return ConvertList(db_objects, dataProvider, true);
		}
		/// <summary>
		/// This throws if db_objects is null. Navigation properties must load before
		/// LoadCustomData, because that step reads DataType.Unit; with loadNavigationProperties
		/// false, DataType stays null and Unit is never set.
		/// </summary>
		public static List<OpDataArch> ConvertList(Data.DB.DAQ.DB_DATA_ARCH[] db_objects, IDataProvider dataProvider, Boolean loadNavigationProperties)
		{
			List<OpDataArch> ret = new List<OpDataArch>(db_objects.Length);
			db_objects.ToList().ForEach(delegate (Data.DB.DAQ.DB_DATA_ARCH db_object)
			{
				ret.Add(new OpDataArch(db_object));
			});
			if (loadNavigationProperties)
			{
				// load any required navigation properties
				LoadNavigationProperties(ref ret, dataProvider);
			}
			// setup any custom business data
			LoadCustomData(ref ret, dataProvider);
			return ret;
		}
		/// <summary>
		/// The data provider is called once for all distinct data type ids and once for all
		/// distinct packet ids, not once per row. ToDictionary throws if the provider returns two
		/// items with the same id. The assignments go through the DataType and Packet setters, so a
		/// lookup that yields null sets that id to 0.
		/// </summary>
		public static void LoadNavigationProperties(ref List<OpDataArch> list, IDataProvider dataProvider)
		{
			if (list != null && list.Count > 0)
			{
				Dictionary<Int64, OpDataType> dataType_dict = dataProvider.GetDataType(list.Select(l => l.ID_DATA_TYPE).Distinct().ToArray()).ToDictionary(l => l.ID_DATA_TYPE);
				Dictionary<Int64, OpPacket> packet_dict = dataProvider.GetPacket(list.Select(l => l.ID_PACKET).Distinct().ToArray()).ToDictionary(l => l.ID_PACKET);
				foreach (OpDataArch data in list)
				{
					data.DataType = dataType_dict.TryGetValue(data.ID_DATA_TYPE);
					data.Packet = packet_dict.TryGetValue(data.ID_PACKET);
				}
			}
		}
		/// <summary>
		/// Each object gets its own clone of the data type's unit, so ChangeUnit can later replace
		/// one object's Unit without touching the shared OpDataType.
		/// </summary>
		private static void LoadCustomData(ref List<OpDataArch> list, IDataProvider dataProvider)
		{
			// assign navigation properties (references to other business objects) and setup custom properties
			foreach (OpDataArch data in list)
			{
				// assign data type unit custom property
				if (data.DataType != null && data.DataType.Unit != null)
				{
					data.Unit = (OpUnit)data.DataType.Unit.Clone(dataProvider);
				}
			}
		}

		// IComparable

		public int CompareTo(object obj)
		{
			// An argument that is not an OpDataArch, including null, compares as equal and returns
			// 0.
			if (obj is OpDataArch)
			{
				if (this.ToString() != null) return this.ToString().CompareTo((obj as OpDataArch).ToString());
				return 0;
			}
			return 0;
		}
		// IEquatable

		public bool Equals(OpDataArch other)
		{
			// Identity is IdDataArch alone, so two unsaved objects that both have id 0 count as
			// equal whatever their values.
			if (other == null) return false;
			return (this.IdDataArch.Equals(other.IdDataArch));
		}
		// overrides

		public override bool Equals(System.Object obj)
		{
			// For arguments of any other type this falls back to base.Equals.
			if (obj is OpDataArch)
			{
				return this.IdDataArch == (obj as OpDataArch).IdDataArch;
			}
			return base.Equals(obj);
		}

		/// <summary>
		/// A null left operand is handled here; a null right operand reaches Equals, which returns
		/// false.
		/// </summary>
		public static bool operator ==(OpDataArch left, OpDataArch right)
		{
			if ((object)left == null) return ((object)right == null);
			return left.Equals(right);
		}
		public static bool operator !=(OpDataArch left, OpDataArch right)
		{
			if ((object)left == null) return ((object)right != null);
			return !left.Equals(right);
		}
		/// <summary>
		/// The hash comes from the same id that Equals uses, so changing IdDataArch while the
		/// object sits in a hash set or dictionary makes it unreachable there.
		/// </summary>
		public override int GetHashCode()
		{
			return IdDataArch.GetHashCode();
		}

		// IOpDataProvider

		public void AssignReferences(IDataProvider dataProvider)
		{
			// This resolves only DataType; Packet and Unit are left as they are.
			this.DataType = dataProvider.GetDataType(ID_DATA_TYPE);
		}
		#region object cloning

		// clone with recursive cloning of all navigation properties
		// ovde postoji i kloniranje Unit-a koji je vec kloniran u Data-i
		public object Clone(IDataProvider dataProvider)
		{
			// simple cloning
			OpDataArch cloned = new OpDataArch
			{
				IdData = this.IdData,
				SerialNbr = this.SerialNbr,
				IdDataType = this.IdDataType,
				IndexNbr = this.IndexNbr,
				Value = this.Value,
				Time = this.Time,
				IdPacket = this.IdPacket,
				IsAction = this.IsAction,
				IsAlarm = this.IsAlarm,
				ReferencedObject = this.ReferencedObject
			};
			// cloning with recursive cloning of all navigation properties
			if (dataProvider != null)
			{
				// With a provider, the plain copy is replaced by a new object from ConvertList,
				// which reloads DataType and Packet and attaches a fresh unit clone. The cast
				// works because OpDataArch derives from the row type. Without a provider,
				// DataType, Packet and Unit stay null in the clone.
				cloned = OpDataArch.ConvertList(new[] { (Data.DB.DAQ.DB_DATA_ARCH)cloned }, dataProvider)[0];
			}
			// clone any custom properties
			cloned.OpState = this.OpState;
			// Both properties are set again because the object from ConvertList is built from row
			// fields only and lacks them.
			cloned.ReferencedObject = this.ReferencedObject;
			// return clone
			return cloned;
		}

		#endregion

		#region operations

		/// <summary>
		/// This throws when dataSource is non-empty and dataTypeUnitDict is null. The list is
		/// processed once per distinct data type; types missing from the dictionary and non-analog
		/// types keep their unit and value.
		/// </summary>
		public static List<OpDataArch> ChangeUnit(List<OpDataArch> dataSource, Dictionary<Int64, OpUnit> dataTypeUnitDict, Dictionary<Int64, Nullable<Int32>> dataTypeFractionalDigitsDict = null)
		{
			// convert (if possible) and switch active Unit for all objects
			if (dataSource != null && dataSource.Count > 0 && dataTypeUnitDict.Keys.Count > 0)
			{
				List<OpDataType> dataTypes = dataSource.Select(d => d.DataType).Distinct().ToList();
				foreach (OpDataType dataType in dataTypes)
				{
					if (dataType != null && dataTypeUnitDict.ContainsKey(dataType.IdDataType))
					{
						OpUnit newUnit = dataTypeUnitDict[dataType.IdDataType];
						// Conversion needs the current and target units to share IdUnitBase and to
						// differ in IdUnit; otherwise nothing changes for that type.
						if (newUnit != null && dataType.Unit != null &&
							dataType.Unit.IdUnitBase == newUnit.IdUnitBase && newUnit.IdUnit != dataType.Unit.IdUnit)
						{
							if (dataType.IdDataTypeClass == (Int64)DataTypeClass.ANALOG ||
								dataType.IdDataTypeClass == (Int64)DataTypeClass.ANALOG_AVG ||
								dataType.IdDataTypeClass == (Int64)DataTypeClass.ANALOG_LCL)
							{
								// Unit is switched on every row of this type, even when its Value
								// is null.
								dataSource.Where(d => d.IdDataType == dataType.IdDataType).ToList().ForEach(delegate (OpDataArch d)
								{
									d.Unit = newUnit; // izmeni aktivnu jedinicu
								});
								switch (dataType.IdDataTypeClass)
								{
									case (Int64)DataTypeClass.ANALOG:
										{
											// Value times the old Scale plus the old Bias gives a
											// base-unit value, which is then mapped into the new
											// unit. For example, from scale 2 and bias 10 to scale
											// 4 and bias 2, a value of 3 becomes (2*3+10-2)/4 =
											// 3.5. The result is stored as a boxed double.
											dataSource.Where(d => d.IdDataType == dataType.IdDataType && d.Value != null).ToList().ForEach(delegate (OpDataArch d)
											{
												// konvertuj vrednost na novu jedinicu (formula je ista za BIAS i za SCALE
												d.Value = (((dataType.Unit.Scale * Convert.ToDouble(d.Value)) + dataType.Unit.Bias) - (newUnit.Bias)) / newUnit.Scale;
												// izvrsi rounding property vrednosti
												if (dataTypeFractionalDigitsDict != null)
												{
													// Rounding happens only when the dictionary holds a
													// non-null, non-negative digit count for this type;
													// for example, 2 digits turn 3.14159 into 3.14.
													// Math.Round throws for more than 15 digits on a
													// double.
													if (dataTypeFractionalDigitsDict.ContainsKey(dataType.IdDataType))
													{
														if (dataTypeFractionalDigitsDict[dataType.IdDataType].HasValue)
														{
															if (dataTypeFractionalDigitsDict[dataType.IdDataType].Value >= 0)
															{
																d.Value = Math.Round(Convert.ToDouble(d.Value, CultureInfo.InvariantCulture), dataTypeFractionalDigitsDict[dataType.IdDataType].Value);
															}
														}
													}
												}
											});
											break;
										}
									case (Int64)DataTypeClass.ANALOG_AVG:
										{
											// This branch is identical to the ANALOG branch.
											dataSource.Where(d => d.IdDataType == dataType.IdDataType && d.Value != null).ToList().ForEach(delegate (OpDataArch d)
											{
												// konvertuj vrednost na novu jedinicu (formula je ista za BIAS i za SCALE
												d.Value = (((dataType.Unit.Scale * Convert.ToDouble(d.Value)) + dataType.Unit.Bias) - (newUnit.Bias)) / newUnit.Scale;
												// izvrsi rounding property vrednosti
												if (dataTypeFractionalDigitsDict != null)
												{
													if (dataTypeFractionalDigitsDict.ContainsKey(dataType.IdDataType))
													{
														if (dataTypeFractionalDigitsDict[dataType.IdDataType].HasValue)
														{
															if (dataTypeFractionalDigitsDict[dataType.IdDataType].Value >= 0)
															{
																d.Value = Math.Round(Convert.ToDouble(d.Value, CultureInfo.InvariantCulture), dataTypeFractionalDigitsDict[dataType.IdDataType].Value);
															}
														}
													}
												}
											});
											break;
										}
									case (Int64)DataTypeClass.ANALOG_LCL:
										{
											// This class uses decimal arithmetic and stores a
											// boxed decimal. A new Scale of 0 throws
											// DivideByZeroException here, where the double
											// branches would yield infinity or NaN. Scale or bias
											// values outside decimal range throw
											// OverflowException.
											dataSource.Where(d => d.IdDataType == dataType.IdDataType && d.Value != null).ToList().ForEach(delegate (OpDataArch d)
											{
												// konvertuj vrednost na novu jedinicu (formula je ista za BIAS i za SCALE
												d.Value = (((Convert.ToDecimal(dataType.Unit.Scale) * Convert.ToDecimal(d.Value)) + Convert.ToDecimal(dataType.Unit.Bias)) - Convert.ToDecimal(newUnit.Bias)) / Convert.ToDecimal(newUnit.Scale);
												// izvrsi rounding property vrednosti
												if (dataTypeFractionalDigitsDict != null)
												{
													if (dataTypeFractionalDigitsDict.ContainsKey(dataType.IdDataType))
													{
														if (dataTypeFractionalDigitsDict[dataType.IdDataType].HasValue)
														{
															if (dataTypeFractionalDigitsDict[dataType.IdDataType].Value >= 0)
															{
																// Decimal rounding here uses the default to-even
																// rule, so 2.345 rounded to 2 digits gives 2.34;
																// more than 28 digits throws.
																d.Value = Math.Round(Convert.ToDecimal(d.Value, CultureInfo.InvariantCulture), dataTypeFractionalDigitsDict[dataType.IdDataType].Value);
															}
														}
													}
												}
											});
											break;
										}
								}
							}
						}
					}
				}
			}
			// The same list instance is returned, with its objects changed in place.
			return dataSource;
		}

		/// <summary>
		/// Unlike the overload above, the source unit comes from fromDataTypeUnitDict and not from
		/// dataType.Unit. This lets the caller convert values that an earlier call already moved
		/// into another unit. The data type must still be non-null and present in both
		/// dictionaries.
		/// </summary>
		public static List<OpDataArch> ChangeUnit(List<OpDataArch> dataSource, Dictionary<Int64, OpUnit> fromDataTypeUnitDict, Dictionary<Int64, OpUnit> toDataTypeUnitDict, Dictionary<Int64, Nullable<Int32>> dataTypeFractionalDigitsDict = null)
		{
			// convert (if possible) and switch active Unit for all objects
			if (dataSource != null && dataSource.Count > 0 && fromDataTypeUnitDict.Keys.Count > 0 && toDataTypeUnitDict.Keys.Count > 0)
			{
				List<OpDataType> dataTypes = dataSource.Select(d => d.DataType).Distinct().ToList();
				foreach (OpDataType dataType in dataTypes)
				{
					if (dataType != null && fromDataTypeUnitDict.ContainsKey(dataType.IdDataType) && toDataTypeUnitDict.ContainsKey(dataType.IdDataType))
					{
						OpUnit fromUnit = fromDataTypeUnitDict[dataType.IdDataType];
						OpUnit toUnit = toDataTypeUnitDict[dataType.IdDataType];
						// Only fromUnit and toUnit are compared here; the data type's own unit is
						// not checked.
						if (fromUnit != null && toUnit != null && fromUnit.IdUnitBase == toUnit.IdUnitBase && fromUnit.IdUnit != toUnit.IdUnit)
						{
							if (dataType.IdDataTypeClass == (Int64)DataTypeClass.ANALOG ||
								dataType.IdDataTypeClass == (Int64)DataTypeClass.ANALOG_AVG ||
								dataType.IdDataTypeClass == (Int64)DataTypeClass.ANALOG_LCL)
							{
								dataSource.Where(d => d.IdDataType == dataType.IdDataType).ToList().ForEach(delegate (OpDataArch d)
								{
									d.Unit = toUnit; // izmeni aktivnu jedinicu
								});
								switch (dataType.IdDataTypeClass)
								{
									case (Int64)DataTypeClass.ANALOG:
										{
											// This is the same formula as before, with fromUnit in
											// place of the data type's unit. For example, from
											// scale 1000 and bias 0 to scale 1 and bias 0, a value
											// of 2.5 becomes 2500.
											dataSource.Where(d => d.IdDataType == dataType.IdDataType && d.Value != null).ToList().ForEach(delegate (OpDataArch d)
											{
												// konvertuj vrednost na novu jedinicu (formula je ista za BIAS i za SCALE
												d.Value = (((fromUnit.Scale * Convert.ToDouble(d.Value)) + fromUnit.Bias) - (toUnit.Bias)) / toUnit.Scale;
												// izvrsi rounding property vrednosti
												if (dataTypeFractionalDigitsDict != null)
												{
													if (dataTypeFractionalDigitsDict.ContainsKey(dataType.IdDataType))
													{
														if (dataTypeFractionalDigitsDict[dataType.IdDataType].HasValue)
														{
															if (dataTypeFractionalDigitsDict[dataType.IdDataType].Value >= 0)
															{
																d.Value = Math.Round(Convert.ToDouble(d.Value, CultureInfo.InvariantCulture), dataTypeFractionalDigitsDict[dataType.IdDataType].Value);
															}
														}
													}
												}
											});
											break;
										}
									case (Int64)DataTypeClass.ANALOG_AVG:
										{
											dataSource.Where(d => d.IdDataType == dataType.IdDataType && d.Value != null).ToList().ForEach(delegate (OpDataArch d)
											{
												// konvertuj vrednost na novu jedinicu (formula je ista za BIAS i za SCALE
												d.Value = (((fromUnit.Scale * Convert.ToDouble(d.Value)) + fromUnit.Bias) - (toUnit.Bias)) / toUnit.Scale;
												// izvrsi rounding property vrednosti
												if (dataTypeFractionalDigitsDict != null)
												{
													if (dataTypeFractionalDigitsDict.ContainsKey(dataType.IdDataType))
													{
														if (dataTypeFractionalDigitsDict[dataType.IdDataType].HasValue)
														{
															if (dataTypeFractionalDigitsDict[dataType.IdDataType].Value >= 0)
															{
																d.Value = Math.Round(Convert.ToDouble(d.Value, CultureInfo.InvariantCulture), dataTypeFractionalDigitsDict[dataType.IdDataType].Value);
															}
														}
													}
												}
											});
											break;
										}
									case (Int64)DataTypeClass.ANALOG_LCL:
										{
											// Decimal arithmetic works as in the single-dictionary
											// overload, so a toUnit Scale of 0 throws rather than
											// producing infinity.
											dataSource.Where(d => d.IdDataType == dataType.IdDataType && d.Value != null).ToList().ForEach(delegate (OpDataArch d)
											{
												// konvertuj vrednost na novu jedinicu (formula je ista za BIAS i za SCALE
												d.Value = (((Convert.ToDecimal(fromUnit.Scale) * Convert.ToDecimal(d.Value)) + Convert.ToDecimal(fromUnit.Bias)) - Convert.ToDecimal(toUnit.Bias)) / Convert.ToDecimal(toUnit.Scale);
												// izvrsi rounding property vrednosti
												if (dataTypeFractionalDigitsDict != null)
												{
													if (dataTypeFractionalDigitsDict.ContainsKey(dataType.IdDataType))
													{
														if (dataTypeFractionalDigitsDict[dataType.IdDataType].HasValue)
														{
															if (dataTypeFractionalDigitsDict[dataType.IdDataType].Value >= 0)
															{
																d.Value = Math.Round(Convert.ToDecimal(d.Value, CultureInfo.InvariantCulture), dataTypeFractionalDigitsDict[dataType.IdDataType].Value);
															}
														}
													}
												}
											});
											break;
										}
								}
							}
						}
					}
				}
			}
			// Returns the caller's list; it is not a copy.
			return dataSource;
		}

		#endregion
	}
}
