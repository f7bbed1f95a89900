/*
 * Pairs an external Soft value with a display name. Both are fixed at construction and are
 * read-only afterwards.
 */
using static Obledex.PLC.Common.Utility.ExternalExecute;

namespace Obledex.PLC.Common.Utility
{
    public class Builder
    {
        public Builder(Soft builder, string showName)
        {
            ExternalBuilder = builder;
            ShowName = showName;
        }

        public Soft ExternalBuilder { get; }
        public string ShowName { get; }
    }
}
