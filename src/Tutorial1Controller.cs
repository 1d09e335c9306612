/*
 * Tutorial popup: a tap sets the TutorialFinish flag in UserData and then destroys the popup
 * object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Tutorial1Controller : LayoutController
{
    public void Hide()
    {
        Destroy(this.gameObject);
    }

    public override IEnumerator OnActiveLayout()
    {
        ObjectController.GetAllGameObject(this.gameObject);

        yield return null;
    }

    public void OnClickTutorial()
    {
        Finish();
    }

    private void Finish()
    {
        // Set before Hide, so the flag is recorded before the popup object is destroyed.
        UserData.SetFlag("TutorialFinish", true);
        Hide();
    }
}
