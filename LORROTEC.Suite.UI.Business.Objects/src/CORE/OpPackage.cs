/*
 * Wraps a DB_PACKAGE row as a package business object. Column values are exposed as properties,
 * and related operators, distributor and status are attached as navigation objects. Extra
 * per-package values live in DataList, a list of OpPackageData rows that is read and written by
 * data type. ConvertList wraps the rows, LoadNavigationProperties batches the column-based
 * lookups, and LoadCustomData fetches the package data rows, spreads them over the packages, then
 * resolves the accepting operator, completing operator and receipt file named inside those rows.
 * The text "Name; Code" serves as ToString and for sorting, while equality and the reference key
 * use IdPackage.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract]
    public class OpPackage : DB_PACKAGE, IComparable, IEquatable<OpPackage>, IOpDynamic, IReferenceType, IOpDescription, IOpChangeState
    {
        new public Int32 IdPackage { get { return ID_PACKAGE; } set { ID_PACKAGE = value; } }
        new public String Name { get { return NAME; } set { NAME = value; } }
        new public DateTime CreationDate { get { return CREATION_DATE; } set { CREATION_DATE = value; } }
        new public String Code { get { return CODE; } set { CODE = value; } }
        new public DateTime? SendDate { get { return SEND_DATE; } set { SEND_DATE = value; } }
        new public Int32 IdOperatorCreator { get { return ID_OPERATOR_CREATOR; } set { ID_OPERATOR_CREATOR = value; } }
        new public Int32? IdOperatorReceiver { get { return ID_OPERATOR_RECEIVER; } set { ID_OPERATOR_RECEIVER = value; } }
        new public Boolean Received { get { return RECEIVED; } set { RECEIVED = value; } }
        new public DateTime? ReceiveDate { get { return RECEIVE_DATE; } set { RECEIVE_DATE = value; } }
        new public Int32 IdDistributor { get { return ID_DISTRIBUTOR; } set { ID_DISTRIBUTOR = value; } }
        new public Int32 IdPackageStatus { get { return ID_PACKAGE_STATUS; } set { ID_PACKAGE_STATUS = value; } }

        #region Navigation Properties

        [DataMember]
        private OpOperator _OperatorCreator;
        [DataMember]
        private OpOperator _OperatorReceiver;
        [DataMember]
        private OpDistributor _Distributor;
        [DataMember]
        private OpPackageStatus _PackageStatus;
        [DataMember]
        private OpOperator _OperatorAcceptingOrder;
        [DataMember]
        private OpOperator _OperatorCompletingOrder;
        [DataMember]
        private OpFile _ReceiptConfirmation;
        /// <summary>
        /// The first four navigation setters write the related ID back to its column: 0 for null,
        /// or a null ID for the nullable receiver. The other three have no column of their own.
        /// LoadCustomData fills them from package data rows, and setting them changes nothing else.
        /// </summary>
        public OpOperator OperatorCreator { get { return _OperatorCreator; } set { _OperatorCreator = value; ID_OPERATOR_CREATOR = (value == null) ? 0 : value.ID_OPERATOR; } }
        public OpOperator OperatorReceiver { get { return _OperatorReceiver; } set { _OperatorReceiver = value; ID_OPERATOR_RECEIVER = (value == null) ? new Int32?() : value.ID_OPERATOR; } }
        public OpDistributor Distributor { get { return _Distributor; } set { _Distributor = value; ID_DISTRIBUTOR = (value == null) ? 0 : value.ID_DISTRIBUTOR; } }
        public OpPackageStatus PackageStatus { get { return _PackageStatus; } set { _PackageStatus = value; ID_PACKAGE_STATUS = (value == null) ? 0 : value.ID_PACKAGE_STATUS; } }
        public OpOperator OperatorAcceptingOrder { get { return _OperatorAcceptingOrder; } set { _OperatorAcceptingOrder = value; } }
        public OpOperator OperatorCompletingOrder { get { return _OperatorCompletingOrder; } set { _OperatorCompletingOrder = value; } }
        public OpFile ReceiptConfirmation { get { return _ReceiptConfirmation; } set { _ReceiptConfirmation = value; } }
        #endregion Navigation Properties

        [DataMember]
        public OpChangeState OpState { get; set; }

        #region DataList Memebers

        /// <summary>
        /// These members read and write DataList entries keyed by data type. They only see values
        /// once LoadCustomData or a setter has filled the list.
        /// </summary>
        public Boolean FromVELVIRA { get { return DataList.TryGetValue<Boolean>((int)DataTypes.PackageFromVelvira); } set { DataList.SetValue((int)DataTypes.PackageFromVelvira, value); } }

        public String Address { get { return DataList.TryGetValue<String>((int)DataTypes.AddressPackage); } set { DataList.SetValue((int)DataTypes.AddressPackage, value); } }

        public DateTime? RealizationDate
        {
            get
            {
                // Prefers the warehouse receive date. It falls back to the movement date when the
                // first is missing or equals DateTime.MinValue, and a MinValue still left is
                // returned as null. The getter ignores the package status, so when both entries
                // hold real dates the warehouse date is returned, even just after a set on a
                // completed package.
                DateTime? realizationDate = DataList.TryGetValue<DateTime>((int)DataTypes.DistributionWarehouseReceiveDate);
                if (realizationDate == null || realizationDate == DateTime.MinValue)
                    realizationDate = DataList.TryGetValue<DateTime>((int)DataTypes.PackageMovementDate);

                if (realizationDate == DateTime.MinValue)
                    realizationDate = null;

                return realizationDate;
            }
            set
            {
                // The status picks the entry. Completed and WaitingForCompletion packages store
                // the date as the movement date; every other status stores it as the warehouse
                // receive date.
                if (IdPackageStatus.In(new int[] { (int)ConstPackageStatus.Completed, (int)ConstPackageStatus.WaitingForCompletion }))
                    DataList.SetValue((int)DataTypes.PackageMovementDate, value);
                else
                    DataList.SetValue((int)DataTypes.DistributionWarehouseReceiveDate, value);
            }
        }

        public String Waybill { get { return DataList.TryGetValue<String>((int)DataTypes.Waybill); } set { DataList.SetValue((int)DataTypes.Waybill, value); } }

        /// <summary>
        /// Read as a nullable value, so an absent entry stays null rather than turning into false.
        /// </summary>
        public Boolean? ReceiptConfirmationProvided { get { return DataList.TryGetNullableValue<Boolean>((int)DataTypes.ReceiptConfirmationProvided); } set { DataList.SetValue((int)DataTypes.ReceiptConfirmationProvided, value); } }

        #endregion DataList Memebers

        [DataMember]
        public OpDataList<OpPackageData> DataList { get; set; }



        /// <summary>
        /// Both collections are created here, so the DataList members and dynamic values work on a
        /// fresh object without a null check.
        /// </summary>
        public OpPackage() : base()
        {
            this.DataList = new OpDataList<OpPackageData>();
            this.DynamicValues = new Dictionary<String, Object>();
        }

        public OpPackage(DB_PACKAGE clone) : base(clone)
        {
            this.DataList = new OpDataList<OpPackageData>();
            this.DynamicValues = new Dictionary<String, Object>();
        }

        /// <summary>
        /// Returns "Name; Code", for example "North; P7". String interpolation turns a null part
        /// into empty text, so the result is never null.
        /// </summary>
        public override string ToString()
        {
            return this.GetDescription();
        }

        #region Public Methods

        public static List<OpPackage> ConvertList(DB_PACKAGE[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true);
        }

        public static List<OpPackage> ConvertList(DB_PACKAGE[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            // A null array throws on Length. LoadCustomData runs whether or not navigation
            // properties are loaded.
            List<OpPackage> ret = new List<OpPackage>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => ret.Add(new OpPackage(db_object)));
            if(loadNavigationProperties)
                LoadNavigationProperties(ref ret, dataProvider);
            LoadCustomData(ref ret, dataProvider);
            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpPackage> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {
                // Makes one provider call per related kind, each over distinct IDs. Receivers and
                // creators are fetched in two separate operator calls, and packages with no
                // receiver are left out of the first call.
                var dictionaryOpDistributor = dataProvider.GetDistributor(list.Select(l => l.ID_DISTRIBUTOR).Distinct().ToArray()).ToDictionary(l => l.ID_DISTRIBUTOR, l => l);
                var dictionaryOpOperatorReceiver = dataProvider.GetOperator(list.Where(l => l.ID_OPERATOR_RECEIVER != null).Select(l => l.ID_OPERATOR_RECEIVER.Value).Distinct().ToArray()).ToDictionary(l => l.ID_OPERATOR, l => l);
                var dictionaryOpOperatorCreator = dataProvider.GetOperator(list.Select(l => l.ID_OPERATOR_CREATOR).Distinct().ToArray()).ToDictionary(l => l.ID_OPERATOR, l => l);
                var dictionaryOpPackageStatus = dataProvider.GetPackageStatus(list.Select(l => l.ID_PACKAGE_STATUS).Distinct().ToArray()).ToDictionary(l => l.ID_PACKAGE_STATUS, l => l);

                foreach (var item in list)
                {
                    item.Distributor = dictionaryOpDistributor.TryGetValue(item.ID_DISTRIBUTOR);
                    // OperatorReceiver is only assigned when the package has a receiver ID, so a
                    // null ID leaves the property as it was.
                    if (item.ID_OPERATOR_RECEIVER != null)
                        item.OperatorReceiver = dictionaryOpOperatorReceiver.TryGetValue(item.ID_OPERATOR_RECEIVER.Value);
                    item.OperatorCreator = dictionaryOpOperatorCreator.TryGetValue(item.ID_OPERATOR_CREATOR);
                    item.PackageStatus = dictionaryOpPackageStatus.TryGetValue(item.ID_PACKAGE_STATUS);
                }
            }
        }

        #endregion Public Methods

        #region Private Methods

        private static void LoadCustomData(ref List<OpPackage> list, IDataProvider dataProvider)
        {
            // Nothing is loaded unless the provider lists at least one package data type. Only
            // rows of those types are requested, for all packages in a single call.
            if (list != null && list.Count > 0 && dataProvider.IPackageDataTypes.Count > 0)
            {
                var idPackages = list.Select(l => l.IdPackage).ToList();
                var packagedatas = dataProvider.GetPackageDataFilter(true, false, null, idPackages.ToArray(), dataProvider.IPackageDataTypes.ToArray());

                // Each row is added to the DataList of the package whose IdPackage it carries, so
                // rows whose ID matches no package in the list are not kept.
                if (packagedatas != null && packagedatas.Count > 0)
                {
                    //ADD
                    foreach (var package in list)
                        package.DataList.AddRange(packagedatas.Where(d => d.IdPackage == package.IdPackage));

                    //BEGIN
                    var idOperators = new List<Int32>();
                    var idFiles = new List<Int64>();
                    var modifiedIdPackages = new List<int>();

                    // Operator IDs are read from the Value of accepting-operator and
                    // completing-operator rows, and each row's package is noted for the pass
                    // below. Convert.ToInt32 turns a null Value into 0 and throws on a value it
                    // cannot convert.
                    foreach (var packagedata in packagedatas.Where(pd => pd.IdDataType == (int)DataTypes.PackageAcceptingOrderOperator || pd.IdDataType == (int)DataTypes.PackageCompletingOrderOperator))
                    {
                        idOperators.Add(Convert.ToInt32(packagedata.Value));
                        modifiedIdPackages.Add(packagedata.IdPackage);
                    }

                    // Receipt file IDs come from the Value of receipt-file rows in the same way,
                    // converted to Int64, and their packages are noted too.
                    foreach (var packagedata in packagedatas.Where(pd => pd.IdDataType == (int)DataTypes.PackageReceiptConfirmationFile))
                    {
                        idFiles.Add(Convert.ToInt64(packagedata.Value));
                        modifiedIdPackages.Add(packagedata.IdPackage);
                    }

                    //DISTINCT
                    idFiles = idFiles.Distinct().ToList();
                    // Only file IDs and package IDs are made distinct; operator IDs go to the
                    // provider as they were collected.
                    modifiedIdPackages = modifiedIdPackages.Distinct().ToList();

                    //ADAPT
                    var operators = new List<OpOperator>();
                    var files = new Dictionary<long, OpFile>();

                    if (idOperators.Count > 0)
                        operators = dataProvider.GetOperator(idOperators.ToArray());

                    if (idFiles.Count > 0)
                        files = dataProvider.GetFile(idFiles.ToArray()).ToDictionary(f => f.IdFile, f => f);

                    // This test uses the returned files, not the requested file IDs. If only file
                    // IDs were collected and the provider returned none of them, the whole pass is
                    // skipped.
                    if (idOperators.Count > 0 || files.Count > 0)
                    {
                        // Only the packages noted above are visited. Each one reads the first row
                        // of each type from its own DataList.
                        foreach (var package in list.Where(p => p.IdPackage.In(modifiedIdPackages.ToArray())))
                        {
                            if (package.DataList.Exists(d => d.IdDataType == (int)DataTypes.PackageAcceptingOrderOperator))
                            {
                                var idOperAccepting = Convert.ToInt32(package.DataList.Find(d => d.IdDataType == (int)DataTypes.PackageAcceptingOrderOperator).Value);

                                // An ID of 0, as from a null Value, is skipped. Otherwise
                                // operators.Find leaves the property null when the provider
                                // returned no operator with that ID.
                                if (idOperAccepting > 0)
                                    package.OperatorAcceptingOrder = operators.Find(o => o.IdOperator == idOperAccepting);
                            }

                            if (package.DataList.Exists(d => d.IdDataType == (int)DataTypes.PackageCompletingOrderOperator))
                            {
                                var idOperatorCompleting = Convert.ToInt32(package.DataList.Find(d => d.IdDataType == (int)DataTypes.PackageCompletingOrderOperator).Value);

                                if (idOperatorCompleting > 0)
                                    package.OperatorCompletingOrder = operators.Find(o => o.IdOperator == idOperatorCompleting);
                            }

                            if (package.DataList.Exists(d => d.IdDataType == (int)DataTypes.PackageReceiptConfirmationFile))
                            {
                                var idFile = Convert.ToInt64(package.DataList.Find(d => d.IdDataType == (int)DataTypes.PackageReceiptConfirmationFile).Value);

                                // The file is looked up by ID in the dictionary built from
                                // GetFile; this setter writes no column.
                                if (idFile > 0)
                                    package.ReceiptConfirmation = files.TryGetValue(idFile);
                            }
                        }
                    }
                    //END
                }
            }
        }

        #endregion Private Methods

        #region IComparable & IEquatable<OpPackage>

        /// <summary>
        /// Sorts by the "Name; Code" text. Since ToString never returns null here, the else branch
        /// of the null test is not reached. Objects of other types compare as 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpPackage)
            {
                if (ToString() != null)
                    return ToString().CompareTo((obj as OpPackage).ToString());
                else
                    return 0;
            }
            else
                return 0;
        }

        /// <summary>
        /// The object cast keeps the null test a reference check. Equality uses IdPackage only, so
        /// two packages with the same ID but different names are equal.
        /// </summary>
        public bool Equals(OpPackage other)
        {
            if ((object)other == null)
                return false;
            return (IdPackage.Equals(other.IdPackage));
        }

        #endregion IComparable & IEquatable<OpPackage>

        #region IOpDynamic Members

        /// <summary>
        /// The field is a DataMember, so DataContract serialization carries the dynamic values,
        /// while XmlIgnore on the public members keeps XmlSerializer from writing them.
        /// </summary>
        [DataMember]
        private Dictionary<String, Object> dynamicValues;

        [XmlIgnore]
        public Object Key { get { return this.IdPackage; } }
        [XmlIgnore]
        public Dictionary<String, Object> DynamicValues { get { return dynamicValues; } set { dynamicValues = value; } }
        [XmlIgnore]
        public Object Owner { get { return this; } }

        #endregion IOpDynamic Members

        #region IReferenceType

        /// <summary>
        /// The reference key and the dynamic Key are both the boxed IdPackage, and the reference
        /// value is the package itself.
        /// </summary>
        public object GetReferenceKey()
        {
            return IdPackage;
        }

        public object GetReferenceValue()
        {
            return this;
        }

        public Common.Enums.ReferenceType GetReferenceType()
        {
            return Common.Enums.ReferenceType.OpPackage;
        }

        #endregion IReferenceType

        #region IOpDescription

        /// <summary>
        /// cultureInfo is not used, so the text is the same for every culture.
        /// </summary>
        public string GetDescription(System.Globalization.CultureInfo cultureInfo = null)
        {
            return $"{Name}; {Code}";
        }

        #endregion
    }
}
