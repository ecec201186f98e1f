/*
 * Key that combines a Type with an optional name and is compared by both parts. It prints as the
 * type's full name, plus the name when one is set. A null name is stored as empty, so new
 * TypeNamePair(t) equals new TypeNamePair(t, null). A null type is logged, and both fields are
 * left unset.
 */
using System;

namespace GameMain.ECS
{
    public class TypeNamePair : Node, IEquatable<TypeNamePair>
    {
        private readonly Type m_Type;
        private readonly string m_Name;

        public TypeNamePair(Type type): this(type, string.Empty)
        {
        }

        public TypeNamePair(Type type, string name)
        {
            if (type == null)
            {
                Error("Type is invalid.");
                // Returning here leaves m_Type and m_Name null, so ToString later logs an error
                // and returns an empty string.
                return;
            }
            m_Type = type;
            m_Name = name ?? string.Empty;
        }

        public Type Type
        {
            get
            {
                return m_Type;
            }
        }

        public string Name
        {
            get
            {
                return m_Name;
            }
        }

        public override string ToString()
        {
            if (m_Type == null)
            {
                Error("Type is invalid.");
                return "";
            }

            string fullName = m_Type.FullName;
            // Example: typeof(System.String) with the name "Main" gives System.String.Main, and
            // with an empty name just System.String.
            return !string.IsNullOrEmpty(m_Name) ? string.Format("{0}.{1}", fullName, m_Name) : fullName;
        }

        public override int GetHashCode()
        {
            // XOR of both parts' hashes. Equal pairs share Type and Name, so they always hash
            // alike.
            return m_Type.GetHashCode() ^ m_Name.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return obj is TypeNamePair && Equals((TypeNamePair)obj);
        }

        public bool Equals(TypeNamePair value)
        {
            // Name comparison uses string equality, so it is ordinal and case-sensitive: "Main"
            // and "main" differ.
            return !ReferenceEquals(value, null) && (m_Type == value.m_Type) && (m_Name == value.m_Name);
        }

        /// <summary>
        /// 判断两个值是否相等。
        /// </summary>
        /// <param name="a">值 A。</param>
        /// <param name="b">值 B。</param>
        /// <returns>两个值是否相等。</returns>
        public static bool operator ==(TypeNamePair a, TypeNamePair b)
        {
            // ReferenceEquals avoids recursing into this operator. Two nulls are equal, a null
            // left side equals only a null, and otherwise Equals decides.
            return ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b);
        }

        /// <summary>
        /// 判断两个值是否不相等。
        /// </summary>
        /// <param name="a">值 A。</param>
        /// <param name="b">值 B。</param>
        /// <returns>两个值是否不相等。</returns>
        public static bool operator !=(TypeNamePair a, TypeNamePair b)
        {
            return !(a == b);
        }
    }
}
