using UnityEngine;

public class ShakeScript : MonoBehaviour {

    //Animator component tied to the camera, as well as the SpinDown object
    public Animator CamAnim;
    /// <summary>
    /// Each trigger name must match a parameter in CamAnim's controller.
    /// </summary>
    public void CamShake(){
        //String of CamAnim is made for thesholding animations. These can be added together via concats, but are seperated for control
        CamAnim.SetTrigger ("ShakeTrig");
    }
    /// <summary>
    /// Used for the medium damage band.
    /// </summary>
    public void CamShake2(){
        CamAnim.SetTrigger ("ShakeTrig2");
    }
    /// <summary>
    /// Used for the heaviest damage band.
    /// </summary>
    public void CamShake3(){
        CamAnim.SetTrigger ("ShakeTrig3");
    }

    
}
