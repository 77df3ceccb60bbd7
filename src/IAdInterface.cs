/// <summary>
/// Describes a platform-neutral contract for an ad and virtual-currency provider. It covers display
/// and featured ads, offers, and earning, spending and querying points. Separate getters report
/// each request's progress as TapjoyStatus values for updating, done or error.
/// </summary>
public enum TapjoyStatus
{
    TJC_STATUS_UPDATING,
    TJC_STATUS_DONE,
    TJC_STATUS_ERROR,
    TJC_STATUS_MAX  
}

public interface IAdInterface
{
    void ActionComplete(string actionID);
    void AwardTapPoints(int points);
    void GetDisplayAd();
    void SetBannerAdSize(string size);
    /// <summary>
    /// Returns a plain int rather than a TapjoyStatus value, unlike the other status getters.
    /// </summary>
    int GetEarnedCurrencyStatus();
    void GetFeaturedApp();
    TapjoyStatus GetFeaturedAppDataStatus();
    TapjoyStatus GetTapPointsDataStatus();
    TapjoyStatus GetSpendTapPointsDataStatus();
    TapjoyStatus GetAwardTapPointsDataStatus();
    TapjoyStatus GetDisplayAdDataStatus();
    void GetTapPoints();
    void init(string applicationId, string secretKey, string affl);
    void InitVideoAd();
    void MoveDisplayAd(int x, int y);
    /// <summary>
    /// Returns the point count as an int, whereas GetTapPoints returns nothing.
    /// </summary>
    int QueryTapPoints();
    void RefreshDisplayAd();
    void SetFeaturedAppDisplayCount(int displayCount);
    void SetTransitionEffect(int transition);
    void SetUserDefinedColorWithIntValue(int color);
    void SetUserID(string userID);
    void ShowDefaultEarnedCurrencyAlert();
    void ShowFeaturedAppFullScreenAd();
    void ShowOffers();
    void SpendTapPoints(int points);
    void DestroyAdBanner();
}
