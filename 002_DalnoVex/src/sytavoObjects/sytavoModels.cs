/*
 * Loads model text stored as resources embedded in the assembly, where each resource is named by
 * an identifier under a folder prefix. The lookups by properties and by name return the whole text
 * and use GetTFixx_M10x50's result when no resource matches. The line-based lookup picks its
 * folder from the name's first four characters and returns an empty list instead. GetOptions lists
 * the available 5110 names in the same bare form these lookups accept.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Windows;

namespace DalnoVex.sytavoObjects
{
    public partial class sytavoModels
    {
        #region Anchors

        public static string GetFromFileByProperties(int productcode,string type, double AnchorLoadLevel, int shaftlength)
        {
            // The load level is scaled by ten, and both numbers are zero-padded to three digits,
            // so code 5110, type "A", level 1.2 and length 50 give "5110A012050".
            string AnchorLoadLevelString = (AnchorLoadLevel * 10).ToString("000");
            string ShaftLength = shaftlength.ToString("000");
            string identifier = $"{productcode}{type}{AnchorLoadLevelString}{ShaftLength}";

            Assembly assembly = Assembly.GetExecutingAssembly();
            // Read from the KKobjects folder, as GetFromFileByName does. Commas become dots so
            // that a culture-formatted decimal still matches a dotted resource name.
            string resourceName = "DalnoVex.KKobjects." + identifier.Replace(',', '.') + ".obj";

            using (Stream stream = assembly.GetManifestResourceStream(resourceName))
            {
                if (stream != null)
                {
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        return reader.ReadToEnd();
                    }
                }
            }

            // A missing resource returns GetTFixx_M10x50's result rather than null.
            return GetTFixx_M10x50();
        }

        public static List<string> GetOptions()
        {
            Assembly assembly = typeof(sytavoModels).Assembly;
            string[] resourceNames = assembly.GetManifestResourceNames();
            // Only the KKobjects folder with the 5110 prefix is scanned, and the prefix and suffix
            // are stripped, so "DalnoVex.KKobjects.5110A012050.obj" is listed as "5110A012050".
            return resourceNames
                .Where(x => x.StartsWith("DalnoVex.KKobjects.5110") && x.EndsWith(".obj"))
                .Select(x => x.Replace("DalnoVex.KKobjects.", "").Replace(".obj", ""))
                .ToList();
        }

        public static string GetFromFileByName(string name)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            using (Stream stream = assembly.GetManifestResourceStream("DalnoVex.KKobjects." + name.Replace(',', '.') + ".obj"))
            {
                if (stream != null)
                {
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        return reader.ReadToEnd();
                    }
                }
            }

            return GetTFixx_M10x50();
        }
        public static List<string> GetFromFileLinesByName(string name)
        {
            Assembly assembly = typeof(sytavoModels).Assembly;
            string folder = "KKobjects"; 
            // The name needs at least four characters or Substring throws; prefixes other than
            // 5110 and 5160 keep the KKobjects default.
            switch(name.Substring(0,4))
            {
                case "5110":
                     folder = "KKobjects";
                    break;
                case "5160":
                     folder = "HLobjects";
                    break;
            }
            string resourceName = $"DalnoVex.{folder}." + name.Replace(',', '.') + ".obj";
            
            using (Stream stream = assembly.GetManifestResourceStream(resourceName))
            {
                if (stream == null)
                {
                    // Unlike the whole-text lookups, a missing resource gives an empty list here,
                    // not a fallback model.
                    return new List<string>();
                }

                List<string> lines = new List<string>();
                using (StreamReader reader = new StreamReader(stream))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        lines.Add(line);
                    }
                }
                return lines;
            }
        }

        #endregion       
    }
}
