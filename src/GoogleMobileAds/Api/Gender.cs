using UnityEngine;

#if UNITY_EDITOR
using UnityEditor;
#endif

namespace GoogleMobileAds.Api {
  /// <summary>
  /// Represents the user-gender values passed in an ad request.
  /// </summary>
  public enum Gender {
    /// <summary>
    /// The unknown gender setting.
    /// </summary>
    Unknown = 0,
    
    /// <summary>
    /// The male gender setting.
    /// </summary>
    Male = 1,
    
    /// <summary>
    /// The female gender setting.
    /// </summary>
    Female = 2,
  }
}
