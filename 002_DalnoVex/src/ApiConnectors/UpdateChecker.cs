/*
 * Downloads the text at the given address and reads its last non-empty line as a version and a
 * download link joined by '#'; network errors and malformed content both yield a pair of nulls.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Linq;
using System.Windows;

namespace DalnoVex.ApiConnectors
{
    public class UpdateChecker
    {
        private static readonly HttpClient client = new HttpClient();

        public static async Task<(string version, string directUrl)> GetLatestUpdateAsync(string updateUrl)
        {
            try
            {
                string content = await client.GetStringAsync(updateUrl);
                string[] lines = content.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                if (lines.Length == 0) return (null, null);

                string lastLine = lines.Last();
                string[] parts = lastLine.Split('#');

                // A line such as "1.2.0 # url" gives ("1.2.0", "url"); a line with no '#' or with
                // more than one falls through to the null pair.
                if (parts.Length == 2)
                {
                    return (parts[0].Trim(), parts[1].Trim());
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error fetching update info: " + ex.Message);
            }
            return (null, null);
        }
    }
}
