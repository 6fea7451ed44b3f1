/*
 * Shows two small top banner ads while this object is enabled and hides them when it is disabled,
 * unless ads have been removed.
 */
using UnityEngine;

public class LargeBannerAds : MonoBehaviour
{
    void OnEnable()
    {
        // An absent key reads as 0, so ads show by default.
        if (PlayerPrefs.GetInt("Removeads") == 0)
        {
            AdsManager.Instance.ShowAdmobSmallBannerTopLeft();
            AdsManager.Instance.ShowAdmobSmallBannerTopRight();

        }
    }

    void OnDisable()
    {
        if (PlayerPrefs.GetInt("Removeads") == 0)
        {
            AdsManager.Instance.HideAdmobSmallBannerAtTopLeft();
            AdsManager.Instance.HideAdmobSmallBannerAtTopRight();

        }
    }

  

}
