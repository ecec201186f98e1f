using System;
using System.Collections.Generic;
using XLua;

namespace GameMain.ECS
{
    /// <summary>
    /// Selects entities by the full type names of their components. Each index array holds every
    /// name once, sorted, so matchers built from the same names in any order or repetition are
    /// equal, hash alike and share one group in Context.GetGroup.
    /// </summary>
    [LuaCallCSharp]
    public class Matcher : IAllOfMatcher
    {
        public int Id { get; set; }

        private string[] _AllOfIndices;
        private string[] _AnyOfIndices;
        private string[] _NoneOfIndices;
        /// <summary>
        /// The three arrays merged; null means stale, rebuilt by the getter.
        /// </summary>
        private string[] _Indices;

        public string[] AllOfIndices
        {
            get { return _AllOfIndices; }
            set { _AllOfIndices = _Distinct(value); _Indices = null; }
        }

        public string[] AnyOfIndices
        {
            get { return _AnyOfIndices; }
            set { _AnyOfIndices = _Distinct(value); _Indices = null; }
        }

        public string[] NoneOfIndices
        {
            get { return _NoneOfIndices; }
            set { _NoneOfIndices = _Distinct(value); _Indices = null; }
        }

        /// <summary>
        /// Every index of the three arrays once, sorted. The context files the group under each of
        /// them, so any component change among them re-checks the group.
        /// </summary>
        public string[] Indices
        {
            get
            {
                if (_Indices == null)
                {
                    List<string> all = new List<string>();
                    if (_AllOfIndices != null) all.AddRange(_AllOfIndices);
                    if (_AnyOfIndices != null) all.AddRange(_AnyOfIndices);
                    if (_NoneOfIndices != null) all.AddRange(_NoneOfIndices);
                    _Indices = _Distinct(all.ToArray());
                }
                return _Indices;
            }
            set { _Indices = value; }
        }

        private Matcher()
        {
        }

        public static IAllOfMatcher AllOf(params string[] indices)
        {
            Matcher matcher = new Matcher();
            matcher.AllOfIndices = indices;
            return matcher;
        }

        public IAnyOfMatcher AnyOf(params string[] indices)
        {
            AnyOfIndices = indices;
            return this;
        }

        public IAnyOfMatcher AnyOf(params IMatcher[] matchers)
        {
            return AnyOf(_SingleIndices(matchers));
        }

        public INoneOfMatcher NoneOf(params string[] indices)
        {
            NoneOfIndices = indices;
            return this;
        }

        public INoneOfMatcher NoneOf(params IMatcher[] matchers)
        {
            return NoneOf(_SingleIndices(matchers));
        }

        /// <summary>
        /// The entity must hold every AllOf component, at least one AnyOf component (when AnyOf
        /// was given) and no NoneOf component.
        /// </summary>
        public bool Matches(IEntity entity)
        {
            return (_AllOfIndices == null || entity.IsHasComponents(_AllOfIndices))
                && (_AnyOfIndices == null || entity.IsHasAnyComponent(_AnyOfIndices))
                && (_NoneOfIndices == null || !entity.IsHasAnyComponent(_NoneOfIndices));
        }

        public override bool Equals(object obj)
        {
            Matcher other = obj as Matcher;
            return other != null
                && _SameIndices(_AllOfIndices, other._AllOfIndices)
                && _SameIndices(_AnyOfIndices, other._AnyOfIndices)
                && _SameIndices(_NoneOfIndices, other._NoneOfIndices);
        }

        public override int GetHashCode()
        {
            // Each array is salted by its position, so AllOf(a) and AnyOf(a) hash apart.
            return _Hash(_AllOfIndices, 1) ^ _Hash(_AnyOfIndices, 2) ^ _Hash(_NoneOfIndices, 3);
        }

        private static string[] _Distinct(string[] indices)
        {
            if (indices == null) return null;
            SortedSet<string> set = new SortedSet<string>(indices, StringComparer.Ordinal);
            string[] result = new string[set.Count];
            set.CopyTo(result);
            return result;
        }

        /// <summary>
        /// Each matcher stands for one component, so it must carry exactly one index.
        /// </summary>
        private static string[] _SingleIndices(IMatcher[] matchers)
        {
            string[] indices = new string[matchers.Length];
            for (int i = 0, iCnt = matchers.Length; i < iCnt; ++i)
            {
                string[] mIndices = matchers[i].Indices;
                if (mIndices.Length != 1)
                {
                    throw new MatcherException(mIndices.Length);
                }
                indices[i] = mIndices[0];
            }
            return indices;
        }

        private static bool _SameIndices(string[] a, string[] b)
        {
            if (a == null || b == null) return a == b;
            if (a.Length != b.Length) return false;
            for (int i = 0, iCnt = a.Length; i < iCnt; ++i)
            {
                if (a[i] != b[i]) return false;
            }
            return true;
        }

        private static int _Hash(string[] indices, int salt)
        {
            if (indices == null) return 0;
            int hash = salt * 397;
            for (int i = 0, iCnt = indices.Length; i < iCnt; ++i)
            {
                hash = hash * 31 + indices[i].GetHashCode();
            }
            return hash;
        }
    }
}
