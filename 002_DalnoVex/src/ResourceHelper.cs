/*
 * Returns the names of the manifest resources embedded in the assembly that holds this code, as a
 * new list on each call.
 */
using System.Collections.Generic;
using System.Reflection;

namespace DalnoVex
{
    public class ResourceHelper
    {
        public static List<string> GetEmbeddedResourceNames()
        {
            Assembly asm = Assembly.GetExecutingAssembly();
            string[] resourceNames = asm.GetManifestResourceNames();
            return new List<string>(resourceNames);
        }
    }
}
