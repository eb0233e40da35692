using UnityEngine;

public class ButtonStatus : MonoBehaviour
{
    private bool alreadyClicked;
    public GameObject mineralProfile;

    //If the button is already clicked, show mineral profile
    //Else hide mineral profile
    public void Click()
    {
        // alreadyClicked starts false, so the first click hides the profile and the second shows
        // it.
        if (alreadyClicked)
        {
            alreadyClicked = false;
            mineralProfile.SetActive(true);
        }

        else
        {
            alreadyClicked = true;
            mineralProfile.SetActive(false);
        }
    }

}
