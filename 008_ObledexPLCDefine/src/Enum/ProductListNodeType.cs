/*
 * Product list node levels 0 to 4, from vendor down to product name, plus Others.
 */
namespace Obledex.PLC.Define.Enum
{
    public enum ProductListNodeType
    {
        Vendor = 0,
        ProductType = 1,
        ProductSeries = 2,
        ProductName = 3,
        Others = 4,
    }
}
