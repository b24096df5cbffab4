/*
 * Toggles the button between its crouch and normal sprites. Each press is also forwarded to Button
 * as DownTrigger(1). Enabling the object resets it to not crouching.
 */
using UnityEngine;
using UnityEngine.UI;

public class StikCrouch : MonoBehaviour {

    public UIPointerDownUpElements Button;
    public Sprite notCrouch;
    public Sprite nowCrouch;

    private Image thisImg;
    private bool crouch; 

    void Awake () {
        thisImg = GetComponent<Image>();
        crouch = false;
    }

    void OnEnable () {
        crouch = false;
        thisImg.sprite = notCrouch;
    }

    public void CrouchBTN () {
        SwitchSprite();
        // The sprite is switched before the press is forwarded.
        Button.DownTrigger(1);
    }

    public void SwitchSprite() {
        if (!crouch) {
            crouch = true;
            thisImg.sprite = nowCrouch;
        } else {
            crouch = false;
            thisImg.sprite = notCrouch;
        }   
    }

}
