// Stand-in for the I2 Localization plug-in (I2.Loc): terms read from the game's own terms data,
// Resources/I2Languages.json (one English line a term).
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace I2.Loc
{
    public static class ScriptLocalization
    {
        static Dictionary<string, string> terms;

        /// <summary>The term's line, or an empty string for a term that the data lacks.</summary>
        public static string Get(string Term, bool FixForRTL = true, int maxLineLengthForRTL = 0, bool ignoreRTLnumbers = true)
        {
            terms ??= JsonConvert.DeserializeObject<Dictionary<string, string>>(Resources.Load<TextAsset>("I2Languages").text);
            return terms.TryGetValue(Term, out string line) ? line : string.Empty;
        }
    }
}
