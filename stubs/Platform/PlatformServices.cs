// Stand-in for the phone's platform services that MainScene messages: sign-in, in-app billing, ads
// and the score board. None of them is rebuilt: sign-in always succeeds, billing always answers
// unpaid, and ads and scores do nothing.
using UnityEngine;

public class PlatformServices : MonoBehaviour
{
    // Sign-in: there are no accounts, so it succeeds at once and reports back to the menu.
    public void ppLoginGame()
    {
        MainScene.startGamelll();
    }

    // Billing: every purchase comes back unpaid (status 3); MainScene.SMSing reads it next frame.
    public void buyItemlll(int payID)
    {
        MainScene.purchaseStatus = 3;
    }

    public void showMNDirectButtonlll()
    {
        // No ads are shown.
    }

    public void hideMNDirectButtonlll()
    {
        // No ads are shown.
    }

    public void deleteListenerlll()
    {
        // No ad listeners are kept.
    }

    public void OnClosedlll()
    {
        // No ad listeners are kept.
    }

    public void reportScore()
    {
        // No score board.
    }
}
