/*
 * Carries a context's name; the default one, used when a Context gets no info, is always named
 * "Unnamed Context", whatever count is passed.
 */
using System;

namespace GameMain.ECS
{
    public class ContextInfo
    {
        public readonly string Name;        

        public ContextInfo(string name)
        {
            Name = name;            
        }
        
        public static ContextInfo CreateDefaultOne(int count)
        {
            var indices = new string[count];
            for (int _I = 0; _I < indices.Length; _I++)
            {
                indices[_I] = "Index " + _I;
            }

            return new ContextInfo(
                "Unnamed Context"                
                );
        }
    }
}
