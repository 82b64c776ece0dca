using System.Globalization;
using UnityEngine;
using UnityEngine.Advertisements;

public class AdButtonManager : MonoBehaviour
{
    public GameObject button;


    void Update()
    {
        // The button shows only once the stored "AdTime" lies in the past; a missing key gives an
        // empty string, which this conversion does not turn into a date. It is written and read in
        // the invariant culture, so a change of device language or region still reads it.
        if(System.Convert.ToDateTime(PlayerPrefs.GetString("AdTime"), CultureInfo.InvariantCulture).CompareTo(System.DateTime.Now) < 0)
        {
            button.SetActive(true);
        }
        else
        {
            button.SetActive(false);
        }

    }
}
