using UnityEngine;

public class PurchaseProcessor
{
    /// <summary>
    /// Only ColorMode has an effect; other item types are ignored.
    /// </summary>
    public void Puchase(ExternalServiceConfig.PurchasingItemType purchasingItemType)
    {
        switch (purchasingItemType)
        {
            case ExternalServiceConfig.PurchasingItemType.ColorMode:
                SingletonJsonData<UserData>.Entity.IsVariableColorMode = true;
                break;
        }
    }
}
