/*
 * Exposes one PropertyInfo through IPropertyAccessor and passes every read, write and metadata
 * query straight to reflection on whatever target it is given. Two accessors are equal, and hash
 * alike, when they wrap equal PropertyInfo objects, so separate instances for the same property
 * behave as the same key in a dictionary or set.
 */
using System;
using System.Reflection;

namespace Drabetia.Dictation.Core.Services.Serialization
{
    public class PropertyInfoPropertyAccessor : IPropertyAccessor
    {
        private readonly PropertyInfo propertyInfo;

        public PropertyInfoPropertyAccessor(PropertyInfo propertyInfo)
        {
            this.propertyInfo = propertyInfo;
        }

        public string Name
        {
            get { return propertyInfo.Name; }
        }

        public bool CanWrite
        {
            get { return propertyInfo.CanWrite; }
        }

        public bool CanRead
        {
            get { return propertyInfo.CanRead; }
        }

        public void SetValue(object target, object value, object[] index)
        {
            propertyInfo.SetValue(target, value, index);
        }

        public object GetValue(object target, object[] index)
        {
            return propertyInfo.GetValue(target, index);
        }

        public object DeclaringType
        {
            get { return propertyInfo.DeclaringType; }
        }

        public Type PropertyType
        {
            get { return propertyInfo.PropertyType; }
        }

        protected bool Equals(PropertyInfoPropertyAccessor other)
        {
            // Uses the static object.Equals, so two accessors that both wrap null compare equal
            // instead of throwing.
            return Equals(propertyInfo, other.propertyInfo);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requires an exact runtime type match: an instance of a subclass is never equal to a
            // base instance, even when both wrap the same property.
            if (obj.GetType() != this.GetType()) return false;
            return Equals((PropertyInfoPropertyAccessor) obj);
        }

        public override int GetHashCode()
        {
            return propertyInfo.GetHashCode();
        }
    }
}
