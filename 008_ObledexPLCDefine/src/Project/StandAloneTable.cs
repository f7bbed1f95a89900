namespace Obledex.PLC.Define.Project
{
    /// <summary>
    /// The stand alone table.
    /// </summary>
    public static class StandAloneTable
    {
        /// <summary>
        /// The Support StandAlone Device Array.
        /// </summary>
        private static readonly string[] SupportStandAloneDeviceArray =
        {
        };

        /// <summary>
        /// IsSupportStandAlone.
        /// </summary>
        /// <param name="productType">ProductType.</param>
        /// <param name="productSeries">ProductSeries.</param>
        /// <returns>isSupportStandAlone.</returns>
        public static bool IsSupportStandAlone(string productType, string productSeries)
        {
            // The device array and both arguments are not consulted; every product is reported as
            // supporting stand-alone.
            return true;
        }
    }
}
