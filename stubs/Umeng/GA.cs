// Stand-in for the analytics SDK: the reports are kept in memory instead of being sent.
using System.Collections.Generic;

namespace Umeng
{
    public static class GA
    {
        public enum BonusSource { Source1 = 1, Source2, Source3, Source4, Source5, Source6, Source7, Source8, Source9, Source10 }

        public static readonly List<KeyValuePair<double, BonusSource>> Bonuses = new List<KeyValuePair<double, BonusSource>>();

        public static void Bonus(double coin, BonusSource source) { Bonuses.Add(new KeyValuePair<double, BonusSource>(coin, source)); }
    }
}
