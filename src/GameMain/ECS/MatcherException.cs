/*
 * Exception reporting a matcher whose indices count is not exactly one.
 */
using System;

namespace GameMain.ECS
{
    public class MatcherException : Exception
    {
        public MatcherException(int indicesLength)
            : base("matcher.indices.Length must be 1 but was " + indicesLength)
        {
        }
    }
}
