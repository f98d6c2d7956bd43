/*
 * Shows the banner when any scene other than "Garage" starts, and gives buttons handlers that show
 * or hide it through ReklamScript.
 */
using UnityEngine;

public class ShowAdv : MonoBehaviour
{
    void Start()
    {
        if (Application.loadedLevelName != "Garage")
        {
            ReklamScript.BannerGoster();
        }
    }

    public void bannerGoster()
    {
        ReklamScript.BannerGoster();
    }

    public void bannerGizle()
    {
        ReklamScript.BannerGizle();
    }
}
