/// <summary>
/// Reports an in-app purchase, with its receipt and signature, to analytics.
/// </summary>
public interface IGameAnalytics
{
    void SendIAPAnalytics(string currency, int amount, string itemType, string itemId, string cartType, string receipt, string signature);
}
