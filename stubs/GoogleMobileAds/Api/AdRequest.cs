// Stand-in for the mobile-ads plugin's AdRequest class: ad services are not rebuilt here, and
// nothing in src/ calls a member of it.
namespace GoogleMobileAds.Api {
  public class AdRequest {
  }
}
