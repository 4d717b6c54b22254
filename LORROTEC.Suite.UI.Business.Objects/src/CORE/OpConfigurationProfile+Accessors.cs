using LORROTEC.Suite.Common;
using System;
using System.Xml.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    public partial class OpConfigurationProfile
    {
        #region  "  Accessors : ApproximatelySMSConsumption  "



        /// <summary>
        /// Represents the ApproximatelySMSConsumption configuration of the Device. Data type  is 100062L
        /// </summary>
        [XmlIgnore]
        public int? ApproximatelySMSConsumption
        {
            get
            {
                // Every accessor reads and writes DataList by data type id, so the list must be
                // non-null; the constructors guarantee this unless DataList is replaced with null.
                return this.DataList.TryGetNullableValueForDefaultConfig<Int32>(100062L);
             
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(100062L, value);
            }
        }
        #endregion
        #region  "  Accessors : ApproximatelyBatteryConsumption  "



        /// <summary>
        /// Represents the ApproximatelyBatteryConsumption configuration of the Device. Data type  is 100391L
        /// </summary>
        [XmlIgnore]
        public double? ApproximatelyBatteryConsumption
        {
            get
            {
                // The value is stored as an integer, so the getter returns whole numbers only; 12
                // stored is returned as 12.0.
                Nullable<Int32> hour = this.DataList.TryGetNullableValueForDefaultConfig<Int32>(100391L);
                if (hour.HasValue) return Convert.ToDouble(hour.Value);
                else return new Nullable<double>();
            }

            set
            {
                // The setter passes the double on as it is, while the getter reads it back as an
                // Int32.
                this.DataList.SetValueForDefaultConfig(100391L, value);
            }
        }
        #endregion
        #region  "  Accessors : RadioListenTime  "



        /// <summary>
        /// Represents the RadioListenTime configuration of the Device. Data type  is 100381L
        /// </summary>
        [XmlIgnore]
        public int? RadioListenTime
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Int32>(100381L);
             }

            set
            {
                this.DataList.SetValueForDefaultConfig(100381L, value);
            }
        }
        #endregion

        #region  "  Accessors : DeviceWLEnabled  "



        /// <summary>
        /// Represents the DeviceWLEnabled configuration of the Device. Data type  is 101493L
        /// </summary>
        [XmlIgnore]
        public bool? DeviceWLEnabled
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Boolean>(101493L);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(101493L, value);
            }
        }
        #endregion
        #region  "  Accessors : AlevelAlarmLevelSingleEnableLoLo  "



        /// <summary>
        /// Represents the AlevelAlarmLevelSingleEnableLoLo configuration of the Device. Data type  is 100090L
        /// </summary>
        [XmlIgnore]
        public bool? AlevelAlarmLevelSingleEnableLoLo
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Boolean>(100090L);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(100090L, value);
            }
        }
        #endregion
        #region  "  Accessors : AlevelAlarmLevelSingleEnableLo  "



        /// <summary>
        /// Represents the AlevelAlarmLevelSingleEnableLo configuration of the Device. Data type  is 100089L
        /// </summary>
        [XmlIgnore]
        public bool? AlevelAlarmLevelSingleEnableLo
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Boolean>(100089L);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(100089L, value);
            }
        }
        #endregion
        #region  "  Accessors : AlevelAlarmLevelSingleEnableHi  "



        /// <summary>
        /// Represents the AlevelAlarmLevelSingleEnableHi configuration of the Device. Data type  is 100088L
        /// </summary>
        [XmlIgnore]
        public bool? AlevelAlarmLevelSingleEnableHi
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Boolean>(100088L) ;
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(100088L, value);
            }
        }
        #endregion
        #region  "  Accessors : AlevelAlarmLevelSingleEnableHiHi  "



        /// <summary>
        /// Represents the AlevelAlarmLevelSingleEnableHiHi configuration of the Device. Data type  is 100087L
        /// </summary>
        [XmlIgnore]
        public bool? AlevelAlarmLevelSingleEnableHiHi
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Boolean>(100087L);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(100087L, value);
            }
        }
        #endregion
        #region  "  Accessors : AlevelAlarmLevelSingleEnableLoLoDOWM  "



        /// <summary>
        /// Represents the AlevelAlarmLevelSingleEnableLoLoDOWM configuration of the Device. Data type  is 102853L
        /// </summary>
        [XmlIgnore]
        public bool? AlevelAlarmLevelSingleEnableLoLoDOWM
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Boolean>(102853L);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(102853L, value);
            }
        }
        #endregion
        #region  "  Accessors : AlevelAlarmLevelSingleEnableLoDOWM  "



        /// <summary>
        /// Represents the AlevelAlarmLevelSingleEnableLoDOWM configuration of the Device. Data type  is 102851L
        /// </summary>
        [XmlIgnore]
        public bool? AlevelAlarmLevelSingleEnableLoDOWM
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Boolean>(102851L);
             }

            set
            {
                this.DataList.SetValueForDefaultConfig(102851L, value);
            }
        }
        #endregion
        #region  "  Accessors : AlevelAlarmLevelSingleEnableHiDOWM  "



        /// <summary>
        /// Represents the AlevelAlarmLevelSingleEnableHiDOWM configuration of the Device. Data type  is 102849L
        /// </summary>
        [XmlIgnore]
        public bool? AlevelAlarmLevelSingleEnableHiDOWM
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Boolean>(102849L);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(102849L, value);
            }
        }
        #endregion
        #region  "  Accessors : AlevelAlarmLevelSingleEnableHiHiDOWM  "



        /// <summary>
        /// Represents the AlevelAlarmLevelSingleEnableHiHiDOWM configuration of the Device. Data type  is 102847L
        /// </summary>
        [XmlIgnore]
        public bool? AlevelAlarmLevelSingleEnableHiHiDOWM
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Boolean>(102847L);

            }

            set
            {
                this.DataList.SetValueForDefaultConfig(102847L, value);
            }
        }
        #endregion
        #region  "  Accessors : AlevelAlarmLevelSingleEnableStepRelEmergency  "



        /// <summary>
        /// Represents the AlevelAlarmLevelSingleEnableStepRelEmergency configuration of the Device. Data type  is 102854L
        /// </summary>
        [XmlIgnore]
        public bool? AlevelAlarmLevelSingleEnableStepRelEmergency
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Boolean>(102854L);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(102854L, value);
            }
        }
        #endregion
        #region  "  Accessors : AlevelAlarmLevelSingleEnableStepRel  "



        /// <summary>
        /// Represents the AlevelAlarmLevelSingleEnableStepRel configuration of the Device. Data type  is 100091L
        /// </summary>
        [XmlIgnore]
        public bool? AlevelAlarmLevelSingleEnableStepRel
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Boolean>(100091L);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(100091L, value);
            }
        }
        #endregion
        #region  "  Accessors : AlevelAlarmLevelSingleEnableStepAbs  "



        /// <summary>
        /// Represents the AlevelAlarmLevelSingleEnableStepAbs configuration of the Device. Data type  is 100092L
        /// </summary>
        [XmlIgnore]
        public bool? AlevelAlarmLevelSingleEnableStepAbs
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Boolean>(100092L);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(100092L, value);
            }
        }
        #endregion
        #region  "  Accessors : AlevelAlarmLevelSingleLoLo  "



        /// <summary>
        /// Represents the AlevelAlarmLevelSingleLoLo configuration of the Device. Data type  is 100084L
        /// </summary>
        [XmlIgnore]
        public double? AlevelAlarmLevelSingleLoLo
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Double>(100084L);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(100084L, value);
            }
        }
        #endregion
        #region  "  Accessors : AlevelAlarmLevelSingleLo  "



        /// <summary>
        /// Represents the AlevelAlarmLevelSingleLo configuration of the Device. Data type  is 100083L
        /// </summary>
        [XmlIgnore]
        public double? AlevelAlarmLevelSingleLo
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Double>(100083L);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(100083L, value);
            }
        }
        #endregion
        #region  "  Accessors : AlevelAlarmLevelSingleHi  "



        /// <summary>
        /// Represents the AlevelAlarmLevelSingleHi configuration of the Device. Data type  is 100082L
        /// </summary>
        [XmlIgnore]
        public double? AlevelAlarmLevelSingleHi
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Double>(100082L);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(100082L, value);
            }
        }
        #endregion
        #region  "  Accessors : AlevelAlarmLevelSingleHiHi  "



        /// <summary>
        /// Represents the AlevelAlarmLevelSingleHiHi configuration of the Device. Data type  is 100081L
        /// </summary>
        [XmlIgnore]
        public double? AlevelAlarmLevelSingleHiHi
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Double>(100081L);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(100081L, value);
            }
        }
        #endregion
        #region  "  Accessors : AlevelAlarmLevelSingleStepRel  "



        /// <summary>
        /// Represents the AlevelAlarmLevelSingleStepRel configuration of the Device. Data type  is 100085L
        /// </summary>
        [XmlIgnore]
        public double? AlevelAlarmLevelSingleStepRel
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Double>(100085L);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(100085L, value);
            }
        }
        #endregion
        #region  "  Accessors : AlevelAlarmLevelSingleStepAbs  "



        /// <summary>
        /// Represents the AlevelAlarmLevelSingleStepAbs configuration of the Device. Data type  is 100086L
        /// </summary>
        [XmlIgnore]
        public double? AlevelAlarmLevelSingleStepAbs
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Double>(100086L);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(100086L, value);
            }
        }
        #endregion
        #region  "  Accessors : AlevelAlarmLevelSingleBias  "



        /// <summary>
        /// Represents the AlevelAlarmLevelSingleBias configuration of the Device. Data type  is 100099L
        /// </summary>
        [XmlIgnore]
        public double? AlevelAlarmLevelSingleBias
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Double>(100099L);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(100099L, value);
            }
        }
        #endregion
        #region  "  Accessors : AlevelAlarmLevelAvgEnableLoLo  "



        /// <summary>
        /// Represents the AlevelAlarmLevelAvgEnableLoLo configuration of the Device. Data type  is 100270L
        /// </summary>
        [XmlIgnore]
        public bool? AlevelAlarmLevelAvgEnableLoLo
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Boolean>(100270L);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(100270L, value);
            }
        }
        #endregion
        #region  "  Accessors : AlevelAlarmLevelAvgEnableLo  "



        /// <summary>
        /// Represents the AlevelAlarmLevelAvgEnableLo configuration of the Device. Data type  is 100269L
        /// </summary>
        [XmlIgnore]
        public bool? AlevelAlarmLevelAvgEnableLo
        {
            get
            {
                 return this.DataList.TryGetNullableValueForDefaultConfig<Boolean>(100269L);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(100269L, value);
            }
        }
        #endregion
        #region  "  Accessors : AlevelAlarmLevelAvgEnableHi  "



        /// <summary>
        /// Represents the AlevelAlarmLevelAvgEnableHi configuration of the Device. Data type  is 100268L
        /// </summary>
        [XmlIgnore]
        public bool? AlevelAlarmLevelAvgEnableHi
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Boolean>(100268L);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(100268L, value);
            }
        }
        #endregion
        #region  "  Accessors : AlevelAlarmLevelAvgEnableHiHi  "



        /// <summary>
        /// Represents the AlevelAlarmLevelAvgEnableHiHi configuration of the Device. Data type  is 100267L
        /// </summary>
        [XmlIgnore]
        public bool? AlevelAlarmLevelAvgEnableHiHi
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Boolean>(100267L);

            }

            set
            {
                this.DataList.SetValueForDefaultConfig(100267L, value);
            }
        }
        #endregion
        #region  "  Accessors : AlevelAlarmLevelAvgEnableStepRel  "



        /// <summary>
        /// Represents the AlevelAlarmLevelAvgEnableStepRel configuration of the Device. Data type  is 100271L
        /// </summary>
        [XmlIgnore]
        public bool? AlevelAlarmLevelAvgEnableStepRel
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Boolean>(100271L);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(100271L, value);
            }
        }
        #endregion
        #region  "  Accessors : AlevelAlarmLevelAvgEnableStepAbs  "



        /// <summary>
        /// Represents the AlevelAlarmLevelAvgEnableStepAbs configuration of the Device. Data type  is 100272L
        /// </summary>
        [XmlIgnore]
        public bool? AlevelAlarmLevelAvgEnableStepAbs
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Boolean>(100272L);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(100272L, value);
            }
        }
        #endregion
        #region  "  Accessors : AlevelAlarmLevelAvgLoLo  "



        /// <summary>
        /// Represents the AlevelAlarmLevelAvgLoLo configuration of the Device. Data type  is 100264L
        /// </summary>
        [XmlIgnore]
        public double? AlevelAlarmLevelAvgLoLo
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Double>(100264L);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(100264L, value);
            }
        }
        #endregion
        #region  "  Accessors : AlevelAlarmLevelAvgLo  "



        /// <summary>
        /// Represents the AlevelAlarmLevelAvgLo configuration of the Device. Data type  is 100263L
        /// </summary>
        [XmlIgnore]
        public double? AlevelAlarmLevelAvgLo
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Double>(100263L);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(100263L, value);
            }
        }
        #endregion
        #region  "  Accessors : AlevelAlarmLevelAvgHi  "



        /// <summary>
        /// Represents the AlevelAlarmLevelAvgHi configuration of the Device. Data type  is 100262L
        /// </summary>
        [XmlIgnore]
        public double? AlevelAlarmLevelAvgHi
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Double>(100262L);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(100262L, value);
            }
        }
        #endregion
        #region  "  Accessors : AlevelAlarmLevelAvgHiHi  "



        /// <summary>
        /// Represents the AlevelAlarmLevelAvgHiHi configuration of the Device. Data type  is 100261L
        /// </summary>
        [XmlIgnore]
        public double? AlevelAlarmLevelAvgHiHi
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Double>(100261L);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(100261L, value);
            }
        }
        #endregion
        #region  "  Accessors : AlevelAlarmLevelAvgStepRel  "



        /// <summary>
        /// Represents the AlevelAlarmLevelAvgStepRel configuration of the Device. Data type  is 100265L
        /// </summary>
        [XmlIgnore]
        public double? AlevelAlarmLevelAvgStepRel
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Double>(100265L);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(100265L, value);
            }
        }
        #endregion
        #region  "  Accessors : AlevelAlarmLevelAvgStepAbs  "



        /// <summary>
        /// Represents the AlevelAlarmLevelAvgStepAbs configuration of the Device. Data type  is 100266L
        /// </summary>
        [XmlIgnore]
        public double? AlevelAlarmLevelAvgStepAbs
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Double>(100266L);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(100266L, value);
            }
        }
        #endregion
        #region  "  Accessors : AlevelAlarmLevelAvgBias  "



        /// <summary>
        /// Represents the AlevelAlarmLevelAvgBias configuration of the Device. Data type  is 100279L
        /// </summary>
        [XmlIgnore]
        public double? AlevelAlarmLevelAvgBias
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Double>(100279L);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(100279L, value);
            }
        }
        #endregion
        #region  "  Accessors : AlevelAlarmLevelAvgLoLoDOWM  "



        /// <summary>
        /// Represents the AlevelAlarmLevelAvgLoLoDOWM configuration of the Device. Data type  is 102853L
        /// </summary>
        [XmlIgnore]
        public bool? AlevelAlarmLevelAvgLoLoDOWM
        {
            get
            {
                // This is the same data type id as AlevelAlarmLevelSingleLoLoDOWM, but at index 7,
                // so the single and average settings occupy separate slots of one data type.
                return this.DataList.TryGetNullableValueForDefaultConfig<Boolean>(102853L, 7);
            }

            set
            {
                // Writes index 7 only; the single-level flag at the default index is left
                // unchanged.
                this.DataList.SetValueForDefaultConfig(102853L, 7, value);
            }
        }
        #endregion
        #region  "  Accessors : AlevelAlarmLevelAvgLoDOWM  "



        /// <summary>
        /// Represents the AlevelAlarmLevelAvgLoDOWM configuration of the Device. Data type  is 102851L
        /// </summary>
        [XmlIgnore]
        public bool? AlevelAlarmLevelAvgLoDOWM
        {
            get
            {
                // Shares its data type id with AlevelAlarmLevelSingleLoDOWM and is told apart only
                // by index 7.
                return this.DataList.TryGetNullableValueForDefaultConfig<Boolean>(102851L, 7);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(102851L, 7, value);
            }
        }
        #endregion
        #region  "  Accessors : AlevelAlarmLevelAvgHiDOWM  "



        /// <summary>
        /// Represents the AlevelAlarmLevelAvgHiDOWM configuration of the Device. Data type  is 102849L
        /// </summary>
        [XmlIgnore]
        public bool? AlevelAlarmLevelAvgHiDOWM
        {
            get
            {
                // Shares its data type id with AlevelAlarmLevelSingleHiDOWM and is told apart only
                // by index 7.
                return this.DataList.TryGetNullableValueForDefaultConfig<Boolean>(102849L, 7);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(102849L, 7, value);
            }
        }
        #endregion
        #region  "  Accessors : AlevelAlarmLevelAvgHiHiDOWM  "



        /// <summary>
        /// Represents the AlevelAlarmLevelAvgHiHiDOWM configuration of the Device. Data type  is 102847L
        /// </summary>
        [XmlIgnore]
        public bool? AlevelAlarmLevelAvgHiHiDOWM
        {
            get
            {
                // Shares its data type id with AlevelAlarmLevelSingleHiHiDOWM and is told apart
                // only by index 7.
                return this.DataList.TryGetNullableValueForDefaultConfig<Boolean>(102847L, 7);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(102847L, 7, value);
            }
        }
        #endregion
        #region  "  Accessors : AlevelAlarmLevelAvgEnableStepRelEmergency  "



        /// <summary>
        /// Represents the AlevelAlarmLevelAvgEnableStepRelEmergency configuration of the Device. Data type  is 102854L
        /// </summary>
        [XmlIgnore]
        public bool? AlevelAlarmLevelAvgEnableStepRelEmergency
        {
            get
            {
                // Shares its data type id with AlevelAlarmLevelSingleEnableStepRelEmergency and is
                // told apart only by index 7.
                return this.DataList.TryGetNullableValueForDefaultConfig<Boolean>(102854L, 7);

            }

            set
            {
                this.DataList.SetValueForDefaultConfig(102854L, 7, value);
            }
        }
        #endregion
        #region  "  Accessors : AlevelNVREnableUp  "



        /// <summary>
        /// Represents the AlevelNVREnableUp configuration of the Device. Data type  is 100428L
        /// </summary>
        [XmlIgnore]
        public bool? AlevelNVREnableUp
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Boolean>(100428L);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(100428L, value);
            }
        }
        #endregion
        #region  "  Accessors : AlevelNVREnableDown  "



        /// <summary>
        /// Represents the AlevelNVREnableDown configuration of the Device. Data type  is 100429L
        /// </summary>
        [XmlIgnore]
        public bool? AlevelNVREnableDown
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Boolean>(100429L);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(100429L, value);
            }
        }
        #endregion
        #region  "  Accessors : DeviceDeadLinkEnableUp  "



        /// <summary>
        /// Represents the DeviceDeadLinkEnableUp configuration of the Device. Data type  is 101575L
        /// </summary>
        [XmlIgnore]
        public bool? DeviceDeadLinkEnableUp
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Boolean>(101575L);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(101575L, value);
            }
        }
        #endregion
        #region  "  Accessors : DeviceDeadLinkEnableDown  "



        /// <summary>
        /// Represents the DeviceDeadLinkEnableDown configuration of the Device. Data type  is 101576L
        /// </summary>
        [XmlIgnore]
        public bool? DeviceDeadLinkEnableDown
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Boolean>(101576L);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(101576L, value);
            }
        }
        #endregion
        #region  "  Accessors : DeviceLostLinkEnableUp  "



        /// <summary>
        /// Represents the DeviceLostLinkEnableUp configuration of the Device. Data type  is 101570L
        /// </summary>
        [XmlIgnore]
        public bool? DeviceLostLinkEnableUp
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Boolean>(101570L);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(101570L, value);
            }
        }
        #endregion
        #region  "  Accessors : DeviceLostLinkEnableDown  "



        /// <summary>
        /// Represents the DeviceLostLinkEnableDown configuration of the Device. Data type  is 101571L
        /// </summary>
        [XmlIgnore]
        public bool? DeviceLostLinkEnableDown
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Boolean>(101571L);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(101571L, value);
            }
        }
        #endregion
        #region  "  Accessors : DeviceRapidWindowWidth  "



        /// <summary>
        /// Represents the DeviceRapidWindowWidth configuration of the Device. Data type  is 101604L
        /// </summary>
        [XmlIgnore]
        public int? DeviceRapidWindowWidth
        {
            get
            {   
                // The same data type id is used by RapidWindowHandle at index 1; this property
                // uses the default slot.
                return this.DataList.TryGetNullableValueForDefaultConfig<Int32>(101604L);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(101604L, value);
            }
        }
        #endregion
        #region  "  Accessors : DeviceRapidTriggerLevel  "



        /// <summary>
        /// Represents the DeviceRapidTriggerLevel configuration of the Device. Data type  is 101605L
        /// </summary>
        [XmlIgnore]
        public double? DeviceRapidTriggerLevel
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Double>(101605L);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(101605L, value);
            }
        }
        #endregion
        #region  "  Accessors : DeviceRapidEnableForStart  "



        /// <summary>
        /// Represents the DeviceRapidEnableForStart configuration of the Device. Data type  is 101918L
        /// </summary>
        [XmlIgnore]
        public bool? DeviceRapidEnableForStart
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Boolean>(101918L);

            }

            set
            {
                this.DataList.SetValueForDefaultConfig(101918L, value);
            }
        }
        #endregion
        #region  "  Accessors : DeviceRapidEnableForEnd  "



        /// <summary>
        /// Represents the DeviceRapidEnableForEnd configuration of the Device. Data type  is 101919L
        /// </summary>
        [XmlIgnore]
        public bool? DeviceRapidEnableForEnd
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Boolean>(101919L);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(101919L, value);
            }
        }
        #endregion
        #region  "  Accessors : AnalogArchiveLatchOffset  "



        /// <summary>
        /// Represents the AnalogArchiveLatchOffset configuration of the Device. Data type  is 101601
        /// </summary>
        [XmlIgnore]
        public int? AnalogArchiveLatchOffset
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Int32>(101601L);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(101601L, value);
            }
        }
        #endregion
        #region  "  Accessors : AnalogArchiveRowsCount  "



        /// <summary>
        /// Represents the AnalogArchiveRowsCount configuration of the Device. Data type  is 101659
        /// </summary>
        [XmlIgnore]
        public int? AnalogArchiveRowsCount
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Int32>(101659L);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(101659L, value);
            }
        }
        #endregion
        #region  "  Accessors : AnalogArchiveLatchPeriod  "

        /// <summary>
        /// Represents the AnalogArchiveLatchPeriod configuration of the Device. Data type  is 101600
        /// </summary>
        [XmlIgnore]
        public int? AnalogArchiveLatchPeriod
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Int32>(101600L);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(101600L, value);
            }
        }
        #endregion
        #region  "  Accessors : AnalogArchiveValuesMin  "



        /// <summary>
        /// Represents the AnalogArchiveValuesMin configuration of the Device. Data type  is 101672
        /// </summary>
        [XmlIgnore]
        public bool? AnalogArchiveValuesMin
        {
            get
            {
                // The call takes a third argument, 10, after the index; the same value must be
                // passed to the setter so that reads and writes address the same entry.
                return this.DataList.TryGetNullableValueForDefaultConfig<Boolean>(101672L,0, 10);
            }

            set
            {
                // In the setter the value comes before the trailing 10, while the getter puts the
                // index right after the id.
                this.DataList.SetValueForDefaultConfig(101672L, 0, value, 10);
            }
        }
        #endregion
        #region  "  Accessors : AnalogArchiveValuesMax  "



        /// <summary>
        /// Represents the AnalogArchiveValuesMax configuration of the Device. Data type  is 101673
        /// </summary>
        [XmlIgnore]
        public bool? AnalogArchiveValuesMax
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Boolean>(101673L,0, 10);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(101673L, 0, value, 10);
            }
        }
        #endregion
        #region  "  Accessors : AnalogArchiveValuesAvg  "



        /// <summary>
        /// Represents the AnalogArchiveValuesAvg configuration of the Device. Data type  is 101671
        /// </summary>
        [XmlIgnore]
        public bool? AnalogArchiveValuesAvg
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Boolean>(101671L,0, 10);

            }

            set
            {
                this.DataList.SetValueForDefaultConfig(101671L, 0, value, 10);
            }
        }
        #endregion
        #region  "  Accessors : AnalogArchiveReadoutType  "



        /// <summary>
        /// Represents the AnalogArchiveReadoutType configuration of the Device. Data type  is 101602
        /// </summary>
        [XmlIgnore]
        public int? AnalogArchiveReadoutType
        {
            get
            {
                
                // The data type id 101602 is shared with the next three flags; this integer sits
                // at index 1, and the flags sit at indexes 2, 3 and 4.
                return this.DataList.TryGetNullableValueForDefaultConfig<Int32>(101602L,1, 10);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(101602L,1,  value, 10);
            }
        }
        #endregion
        #region  "  Accessors : AnalogArchiveEnableMeasurmentsCount  "



        /// <summary>
        /// Represents the AnalogArchiveEnableMeasurmentsCount configuration of the Device. Data type  is 101602
        /// </summary>
        [XmlIgnore]
        public bool? AnalogArchiveEnableMeasurmentsCount
        {
            get
            {
                // A boolean at index 2 of the same data type as AnalogArchiveReadoutType, so
                // changing indexes here can overwrite the readout type.
                return this.DataList.TryGetNullableValueForDefaultConfig<Boolean>(101602L , 2,10);

            }

            set
            {
                this.DataList.SetValueForDefaultConfig(101602L , 2,value, 10);
            }
        }
        #endregion
        #region  "  Accessors : AnalogArchiveEnableLatching  "



        /// <summary>
        /// Represents the AnalogArchiveEnableLatching configuration of the Device. Data type  is 101602
        /// </summary>
        [XmlIgnore]
        public bool? AnalogArchiveEnableLatching
        {
            get
            {
                // Index 3 of the data type shared with AnalogArchiveReadoutType.
                return this.DataList.TryGetNullableValueForDefaultConfig<Boolean>(101602L ,3, 10);
 
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(101602L , 3, value, 10);
            }
        }
        #endregion
        #region  "  Accessors : AnalogArchiveSendInFreq  "



        /// <summary>
        /// Represents the AnalogArchiveSendInFreq configuration of the Device. Data type  is 101602
        /// </summary>
        [XmlIgnore]
        public bool? AnalogArchiveSendInFreq
        {
            get
            {
                // Index 4 of the data type shared with AnalogArchiveReadoutType.
                return this.DataList.TryGetNullableValueForDefaultConfig<Boolean>(101602L , 4,10);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(101602L , 4, value, 10);
            }
        }
        #endregion
        #region  "  Accessors : ArchivePackagesCount  "



        /// <summary>
        /// Represents the ArchivePackagesCount configuration of the Device. Data type  is 102215L
        /// </summary>
        [XmlIgnore]
        public int? ArchivePackagesCount
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Int32>(102215L);

            }

            set
            {
                this.DataList.SetValueForDefaultConfig(102215L, value);
            }
        }
        #endregion
        #region  "  Accessors : RapidDropUp  "



        /// <summary>
        /// Represents the RapidDropUp configuration of the Device. Data type  is 102664L
        /// </summary>
        [XmlIgnore]
        public bool? RapidDropUp
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Boolean>(102664L);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(102664L, value);
            }
        }
        #endregion
        #region  "  Accessors : RapidDropDown  "



        /// <summary>
        /// Represents the RapidDropDown configuration of the Device. Data type  is 102666L
        /// </summary>
        [XmlIgnore]
        public bool? RapidDropDown
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Boolean>(102666L);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(102666L, value);
            }
        }
        #endregion
        #region  "  Accessors : RapidWindowHandle  "



        /// <summary>
        /// Represents the RapidWindowHandle configuration of the Device. Data type  is 101604
        /// </summary>
        [XmlIgnore]
        public int? RapidWindowHandle
        {
            get
            {

                // Index 1 of the data type that DeviceRapidWindowWidth reads at the default index.
                return this.DataList.TryGetNullableValueForDefaultConfig<Int32>(101604L,1);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(101604L,1, value);
            }
        }
        #endregion
        #region  "  Accessors : RapidValidityWindowsCount  "



        /// <summary>
        /// Represents the RapidValidityWindowsCount configuration of the Device. Data type  is 101638
        /// </summary>
        [XmlIgnore]
        public int? RapidValidityWindowsCount
        {
            get
            {
                return this.DataList.TryGetNullableValueForDefaultConfig<Int32>(101638L);
            }

            set
            {
                this.DataList.SetValueForDefaultConfig(101638L, value);
            }
        }
        #endregion
    }
}
