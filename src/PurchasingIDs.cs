/*
 * Immutable record of one purchasable product: its store product type, an internal key, and its
 * iOS and Android store IDs.
 */
using UnityEngine.Purchasing;

public struct PurchasingIDs
{
    private readonly ProductType _productType;
    private readonly string _key;
    private readonly string _iosID;
    private readonly string _androidID;

    /// <summary>
    /// Stores the arguments exactly as given, with no checks, and each property returns its value
    /// unchanged.
    /// </summary>
    public PurchasingIDs(ProductType productType, string key, string iosID, string androidID)
    {
        _productType = productType;
        _key = key;
        _iosID = iosID;
        _androidID = androidID;
    }

    public ProductType ProductType
    {
        get { return _productType; }
    }

    public string Key
    {
        get { return _key; }
    }

    public string IosID
    {
        get { return _iosID; }
    }

    public string AndroidID
    {
        get { return _androidID; }
    }
}
