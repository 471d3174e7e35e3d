/// <summary>
/// Grants consumable amounts or non-consumable items and reads a language index.
/// </summary>
public interface IPlayerPurchaseData
{
    void    AddConsumable(string item, int amount);
    void    PurchaseNonConsumable(string item);
    int     GetLanguageIndex();
}
