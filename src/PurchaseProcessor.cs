using UnityEngine;

public class PurchaseProcessor
{
    /// <summary>
    /// Only VariableColor has an effect; other item types are ignored.
    /// </summary>
    public void Puchase(ExternalServiceConfig.PurchasingItemType purchasingItemType)
    {
        switch (purchasingItemType)
        {
            case ExternalServiceConfig.PurchasingItemType.VariableColor:
                SingletonJsonData<UserData>.Entity.IsVariableColorMode = true;
                break;
        }
    }
}
