/*
 * Describes a task operation by a description id and a text, plus the location types it allows;
 * the id is fixed at construction and ToString returns the text.
 */
#region NameSpaces...

using System.Collections.Generic;
using LORROTEC.Suite.Common.Enums;

#endregion

namespace LORROTEC.Suite.UI.Business.Objects.Custom
{
    public class OpTaskOperation
    {
        #region Properties...

        public long IdDescr { get; private set; }

        public string Descr { get; set; }

        public List<MeterTypeClass> AllowedLocationTypes { get; set; }

        #endregion

        #region Constructors...

        public OpTaskOperation(long IdDescr, string Descr, List<MeterTypeClass> AllowedLocationTypes)
        {
            this.IdDescr = IdDescr;
            this.Descr = Descr;
            // A null list is replaced by an empty one, so AllowedLocationTypes is never null right
            // after construction, though its setter can still assign null later.
            if (AllowedLocationTypes == null)
                this.AllowedLocationTypes = new List<MeterTypeClass>();
            else
                this.AllowedLocationTypes = AllowedLocationTypes;
        }

        #endregion

        public override string ToString()
        {
            return this.Descr;
        }
    }
}
