namespace GoogleMobileAds.Api
{
  /// <summary>
  /// Outcome reported back for a custom in-app purchase. Failure, being first, is the default
  /// value.
  /// </summary>
  public enum PurchaseResolutionType
  {
    Failure,
    Success,
    Cancelled,
    InvalidProduct,
  }

  public interface ICustomInAppPurchase
  {
    /// <summary>
    /// Gets the ids of the in app purchase item.
    /// </summary>
    string ProductId { get; }

    /// <summary>
    /// Records the resolution of the custom event.
    /// </summary>
    /// <param name="resolution">Resolution.</param>
    void RecordResolution(PurchaseResolutionType resolution);
  }
}
