using System;
using System.Reflection;
using UnityEngine;

namespace SonicDash.UI
{
    /// <summary>
    /// A public field or property of one object, named in the inspector, to read and write.
    /// </summary>
    [Serializable]
    public class PropertyReference
    {
        [SerializeField]
        private UnityEngine.Object m_target;

        [SerializeField]
        private string m_memberName;

        public PropertyReference()
        {
        }

        public PropertyReference(UnityEngine.Object target, string memberName)
        {
            m_target = target;
            m_memberName = memberName;
        }

        /// <summary>
        /// Valid while the object exists and has a member of that name.
        /// </summary>
        public bool isValid
        {
            get { return Member() != null; }
        }

        public object Get()
        {
            MemberInfo member = Member();
            return member is PropertyInfo ? ((PropertyInfo)member).GetValue(m_target) : ((FieldInfo)member).GetValue(m_target);
        }

        /// <summary>
        /// A value for a string member is written as its text.
        /// </summary>
        public void Set(object value)
        {
            MemberInfo member = Member();
            PropertyInfo property = member as PropertyInfo;
            Type type = property != null ? property.PropertyType : ((FieldInfo)member).FieldType;
            if (type == typeof(string) && value != null)
            {
                value = value.ToString();
            }

            if (property != null)
            {
                property.SetValue(m_target, value);
            }
            else
            {
                ((FieldInfo)member).SetValue(m_target, value);
            }
        }

        private MemberInfo Member()
        {
            if (m_target == null || string.IsNullOrEmpty(m_memberName))
            {
                return null;
            }

            MemberInfo[] members = m_target.GetType().GetMember(m_memberName, MemberTypes.Field | MemberTypes.Property, BindingFlags.Instance | BindingFlags.Public);
            return members.Length > 0 ? members[0] : null;
        }
    }
}
