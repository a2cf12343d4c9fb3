/*
 * Switches the main menu between its home view and an arena picker by toggling Inspector-assigned
 * objects, buttons and texts. CloseEffects and CloseEffectsAI both open the picker, each showing
 * its own set of five arena buttons, and OpenEffects returns to the home view and hides both sets.
 * OptionsMenu shows help text that a coroutine hides after five seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class SceneSelect: MonoBehaviour{
    /// <summary>
    /// ArenaSelect is shown only in the picker view, and Top and BackgroundSide only in the home
    /// view.
    /// </summary>
    public GameObject ArenaSelect;
    public GameObject Top;
    public GameObject BackgroundSide;
    public Text MainMenu;
    public Text SceneText;
    public Text OptionsText;
    public Button Button1;
    public Button Button2;
    public Button Button3;
    public Button Button4;
    public Button ReturnButton;
    public Button QuitButton;

    //Player 1 Buttons
    public Button BastionButton;
    public Button ILButton;
    public Button SkywireButton;
    public Button DATBButton;
    public Button WTButton;

    //Player 2 Buttons
    public Button BastionButtonAI;
    public Button ILButtonAI;
    public Button SkywireButtonAI;
    public Button DATBButtonAI;
    public Button WTButtonAI;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Shows only the non-AI arena buttons and leaves the AI set as it was, so it expects
    /// OpenEffects to have hidden that set.
    /// </summary>
    public void CloseEffects(){
        ArenaSelect.gameObject.SetActive(true);
        Top.SetActive(false);
        BackgroundSide.gameObject.SetActive(false);
        MainMenu.text = "";

        Button1.gameObject.SetActive(false);
        Button2.gameObject.SetActive(false);
        Button3.gameObject.SetActive(false);
        ReturnButton.gameObject.SetActive(true);
        QuitButton.gameObject.SetActive(false);

        SceneText.text = "Select your arena";

        OptionsText.gameObject.SetActive(false);
        OptionsText.text = "";

        BastionButton.gameObject.SetActive(true);
        ILButton.gameObject.SetActive(true);
        SkywireButton.gameObject.SetActive(true);
        DATBButton.gameObject.SetActive(true);
        WTButton.gameObject.SetActive(true);
    }

    /// <summary>
    /// Mirrors CloseEffects for the AI-suffixed buttons, and likewise leaves the non-AI set
    /// untouched.
    /// </summary>
    public void CloseEffectsAI(){
        ArenaSelect.gameObject.SetActive(true);
        Top.SetActive(false);
        BackgroundSide.gameObject.SetActive(false);
        MainMenu.text = "";

        Button1.gameObject.SetActive(false);
        Button2.gameObject.SetActive(false);
        Button3.gameObject.SetActive(false);
        ReturnButton.gameObject.SetActive(true);
        QuitButton.gameObject.SetActive(false);

        SceneText.text = "Select your arena";

        OptionsText.gameObject.SetActive(false);
        OptionsText.text = "";

        BastionButtonAI.gameObject.SetActive(true);
        ILButtonAI.gameObject.SetActive(true);
        SkywireButtonAI.gameObject.SetActive(true);
        DATBButtonAI.gameObject.SetActive(true);
        WTButtonAI.gameObject.SetActive(true);

    }

    /// <summary>
    /// This is the one method that hides both arena sets, so returning here is what keeps the two
    /// pickers from showing together.
    /// </summary>
    public void OpenEffects(){
        ArenaSelect.gameObject.SetActive(false);
        Top.SetActive(true);
        BackgroundSide.gameObject.SetActive(true);
        MainMenu.text = "Main Menu";

        Button1.gameObject.SetActive(true);
        Button2.gameObject.SetActive(true);
        Button3.gameObject.SetActive(true);
        ReturnButton.gameObject.SetActive(false);
        QuitButton.gameObject.SetActive(true);

        SceneText.text = "";

        OptionsText.gameObject.SetActive(false);
        OptionsText.text = "";

        BastionButton.gameObject.SetActive(false);
        ILButton.gameObject.SetActive(false);
        SkywireButton.gameObject.SetActive(false);
        DATBButton.gameObject.SetActive(false);
        WTButton.gameObject.SetActive(false);

        BastionButtonAI.gameObject.SetActive(false);
        ILButtonAI.gameObject.SetActive(false);
        SkywireButtonAI.gameObject.SetActive(false);
        DATBButtonAI.gameObject.SetActive(false);
        WTButtonAI.gameObject.SetActive(false);
    }


    /// <summary>
    /// Each press starts its own Disappear timer, so after a second press the text still hides five
    /// seconds after the first one.
    /// </summary>
    public void OptionsMenu(){
       OptionsText.gameObject.SetActive(true);
       OptionsText.text = "Player 1 moves with WSAD, Player 2 moves with Arrow Keys" +
           " Hit the opposing top down to 0 HP to win the game, and collect power ups to enhance your power";
           StartCoroutine(Disappear());
    }

    /// <summary>
    /// Application.Quit ends a built player; in the Unity editor it has no effect.
    /// </summary>
    public void QuitGame(){
       Application.Quit();
    }


   /// <summary>
   /// This only hides the text object; OpenEffects and the CloseEffects methods are what clear the
   /// text itself.
   /// </summary>
   IEnumerator Disappear(){
       yield return new WaitForSeconds(5f);
       OptionsText.gameObject.SetActive(false);
   }

   
}
