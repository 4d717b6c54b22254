using System;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// Marks a property whose value is carried over when an object is copied; [CopyableProperty(false)]
    /// marks one that must not be.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class CopyablePropertyAttribute : Attribute
    {
        public bool Copyable { get; private set; }

        public CopyablePropertyAttribute()
            : this(true)
        {
        }

        public CopyablePropertyAttribute(bool copyable)
        {
            Copyable = copyable;
        }
    }
}
