using System;
using System.Collections.Generic;
using LORROTEC.Suite.Common.Enums;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.Custom
{
    /// <summary>
    /// Represents the data of a profile component, including meter and location identifiers, data type index, value, and default value.
    /// </summary>
    [Serializable()]
    [DataContract()]
    public class OpProfileComponentData : IEquatable<OpProfileComponentData>
    {
        /// <summary>
        /// Gets or sets the ID of the meter.
        /// </summary>
        [DataMember()]
        public long? IdMeter { get; set; }

        /// <summary>
        /// Gets or sets the ID of the location.
        /// </summary>
        [DataMember()]
        public long? IdLocation { get; set; }

        /// <summary>
        /// Gets or sets the ID of the distributor.
        /// </summary>
        [DataMember()]
        public int? IdDistributor { get; set; }

        /// <summary>
        /// Not part of equality or the hash code.
        /// </summary>
        [DataMember()]
        public int? IdOperator { get; set; }
        /// <summary>
        /// Gets or sets the ID of the data type.
        /// </summary>
        [DataMember()]
        public long IdDataType { get; set; }

        /// <summary>
        /// Gets or sets the index of the data type.
        /// </summary>
        [DataMember()]
        public int? Index { get; set; }

        /// <summary>
        /// Gets or sets the value of the profile component.
        /// </summary>
        [DataMember()]
        public object Value { get; set; }

        /// <summary>
        /// Gets or sets the default value of the profile component.
        /// </summary>
        [DataMember()]
        public object DefaultValue { get; set; }

        /// <summary>
        /// Gets or sets the list of modules for this component
        /// </summary>
        [DataMember()]
        public List<Module> Modules { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="OpProfileComponentData"/> class.
        /// </summary>
        /// <param name="idMeter">The ID of the meter.</param>
        /// <param name="idLocation">The ID of the location.</param>
        /// <param name="idDataType">The ID of the data type.</param>
        /// <param name="index">The index of the data type.</param>
        /// <param name="value">The value of the profile component.</param>
        /// <param name="defaultValue">The default value of the profile component.</param>
        public OpProfileComponentData(long? idMeter, long? idLocation, int? idDistributor, long idDataType, int? index, object value, object defaultValue = null)
            : this(idMeter, idLocation, idDistributor, null, idDataType, index, value, defaultValue)
        { }

        /// <summary>
        /// Modules is left null here and must be set separately.
        /// </summary>
        public OpProfileComponentData(long? idMeter, long? idLocation, int? idDistributor, int? idOperator, long idDataType, int? index, object value, object defaultValue = null)
        {
            this.IdMeter = idMeter;
            this.IdLocation = idLocation;
            this.IdOperator = idOperator;
            this.IdDistributor = idDistributor;
            this.IdDataType = idDataType;
            this.Index = index;
            this.Value = value;
            this.DefaultValue = defaultValue;
        }

        /// <summary>
        /// Returns a string representation of the <see cref="OpProfileComponentData"/> object.
        /// </summary>
        /// <returns>A string representation of the object.</returns>
        public override string ToString()
        {
            return $"ProfileComponentData [IdDataType={this.IdDataType.ToString()}]";
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns><c>true</c> if the specified object is equal to the current object; otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            if (obj is OpProfileComponentData)
            {
                return this.Equals((OpProfileComponentData)obj);
            }

            // For null or any other type this is reference equality, which is false.
            return base.Equals(obj);
        }

        public bool Equals(OpProfileComponentData other)
        {
            // This calls operator ==, which returns false for a null argument without calling back
            // into this method.
            if (other == null)
                return false;

            // Si es el mismo objeto
            if (ReferenceEquals(this, other))
                return true;
               
            // IdOperator, Value and DefaultValue are not compared, so records that differ only in
            // these are equal. Modules are compared through their combined hash, so the same
            // modules in a different order do not match.
            return IdMeter == other.IdMeter
                && IdLocation == other.IdLocation
                && IdDistributor == other.IdDistributor
                && IdDataType == other.IdDataType
                && Index == other.Index
                && GetModulesHashCode() == other.GetModulesHashCode();
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>int.</returns>
        public override int GetHashCode()
        {
            // Hashes the same fields that Equals compares, so equal records always share a hash
            // code. A nullable with no value hashes to 0.
            return ((((( this.IdMeter.GetHashCode() * 397) ^
                        this.IdLocation.GetHashCode()) * 397 ^
                        this.IdDistributor.GetHashCode()) * 397 ^
                        this.IdDataType.GetHashCode()) * 397 ^
                        this.Index.GetHashCode()) * 397 ^
                        GetModulesHashCode();
        }

        public static bool operator ==(OpProfileComponentData left, OpProfileComponentData right)
        {
            // The static object.Equals returns true for two nulls and false for one null before it
            // calls the instance Equals.
            return Equals(left, right);
        }

        public static bool operator !=(OpProfileComponentData left, OpProfileComponentData right)
        {
            return !Equals(left, right);
        }

        private int GetModulesHashCode()
        {
            // A null list gives 0 while an empty list gives 17, so null and empty Modules are not
            // equal.
            if(this.Modules is null)
                return 0;

            var hashCode = 17;

            // Each step folds the previous result into the next, so the result depends on list
            // order as well as content.
            this.Modules.ForEach(m => hashCode = hashCode * 397 ^ m.GetHashCode());

            return hashCode;
        }
    }
}
