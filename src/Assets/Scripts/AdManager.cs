/*
 * Plays the "video" ad placement only when Unity Ads reports it ready.
 */
using UnityEngine;

using UnityEngine.Advertisements;

public class AdManager : MonoBehaviour
{




    public void ShowAdd()
    {
        if (Advertisement.IsReady("video"))
        { 
            Advertisement.Show("video");
        }
    }

}
