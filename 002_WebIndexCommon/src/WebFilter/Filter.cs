using System;

namespace WebIndex.Common.WebFilter
{
    /// <summary>
    /// A rule that admits or refuses an address.
    /// </summary>
    public abstract class Filter
    {
        public abstract bool Filt(string content);
    }
}
