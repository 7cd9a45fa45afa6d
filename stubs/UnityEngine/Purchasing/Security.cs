// Stand-in for Unity Purchasing's receipt validation namespace (UnityEngine.Purchasing.Security), which
// PurchasingManager imports but does not call; this one type only makes the namespace exist.
namespace UnityEngine.Purchasing.Security
{
    public class IAPSecurityException : System.Exception { }
}
