/*
 * Runs the character select screen, cycling a preview through three characters and buying the
 * second and third with cash stored in PlayerPrefs. CharactersUnlocked in PlayerPrefs is the count
 * of unlocked characters, starting from the first. It decides which property panels are cleared
 * and whether the Next button shows for the previewed character. The flags c1 to c3 mark which
 * preview is shown, and choosing Next writes a 1-based index into StaticClass before the level
 * screen opens.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterSelectionHandler : MonoBehaviour {


    public GameObject[] characters;
    public GameObject levelScreen, loadingScreen,nextButton,lowCoins, coins;
    public GameObject[] characterProperties;
    public AudioClip buttonSound;
    public GameObject mainMenu,characterPreview;
    /// <summary>
    /// One-hot flags for the shown preview: exactly one is true after OnEnable and after each step
    /// of OnButton.
    /// </summary>
    bool  c2, c3;
    bool c1=true;
   
    /// <summary>
    /// Re-entering the screen always resets the preview to the first character with Next visible.
    /// </summary>
    void OnEnable()
    {
        c1 = true;
        c2 = c3 = false;
        // Clears the three child objects of each property panel below the unlocked count; with 2
        // unlocked, panels 0 and 1 are cleared and panel 2 keeps its children.
        for (int i = 0; i < PlayerPrefs.GetInt("CharactersUnlocked"); i++)
        {
            characterProperties[i].transform.GetChild(0).gameObject.SetActive(false);
            characterProperties[i].transform.GetChild(1).gameObject.SetActive(false);
            characterProperties[i].transform.GetChild(2).gameObject.SetActive(false);
        }
        for (int i = 0; i < 3; i++)
        {
            characters[i].SetActive(false);
        }
           
        characters[0].SetActive(true);
        nextButton.SetActive(true);
    }

    /// <summary>
    /// Same clearing pass as in OnEnable, run after a purchase so panels match the new unlocked
    /// count.
    /// </summary>
    void UnlockCars()
    {
        for (int i = 0; i < PlayerPrefs.GetInt("CharactersUnlocked"); i++)
        {
            characterProperties[i].transform.GetChild(0).gameObject.SetActive(false);
            characterProperties[i].transform.GetChild(1).gameObject.SetActive(false);
            characterProperties[i].transform.GetChild(2).gameObject.SetActive(false);
        }

    }

    void Update()
    {
        // Refreshes the cash label every frame, so it reflects spending in OnBuy without any extra
        // call.
        coins.GetComponent<Text>().text = PlayerPrefs.GetInt("CurrentCash").ToString();
    }

/// <summary>
/// Price is fixed by id: id 1 costs 500 and id 2 costs 1000. Any other id, or too little cash,
/// falls through to the low cash panel. For example, with 700 cash, buying id 2 shows low cash and
/// spends nothing.
/// </summary>
public void OnBuy(int id)
    {
        Camera.main.GetComponent<AudioSource>().PlayOneShot(buttonSound);
        if(id==1 && PlayerPrefs.GetInt("CurrentCash") >=500)
        {
            nextButton.SetActive(true);
            PlayerPrefs.SetInt("CurrentCash", PlayerPrefs.GetInt("CurrentCash")-500);
            // The count is only raised, never lowered, so buying id 1 after id 2 keeps 3 unlocked.
            if (PlayerPrefs.GetInt("CharactersUnlocked") < 2)
            {
                PlayerPrefs.SetInt("CharactersUnlocked", 2);
            }
            characterProperties[id].transform.GetChild(0).gameObject.SetActive(false);
            characterProperties[id].transform.GetChild(1).gameObject.SetActive(false);
            characterProperties[id].transform.GetChild(2).gameObject.SetActive(false);
            this.UnlockCars();
        }
        else if(id ==2 && PlayerPrefs.GetInt("CurrentCash") >= 1000)
        {
            nextButton.SetActive(true);
            PlayerPrefs.SetInt("CurrentCash", PlayerPrefs.GetInt("CurrentCash") - 1000);           
            if (PlayerPrefs.GetInt("CharactersUnlocked") < 3)
            {
                PlayerPrefs.SetInt("CharactersUnlocked", 3);
            }
            characterProperties[id].transform.GetChild(0).gameObject.SetActive(false);
            characterProperties[id].transform.GetChild(1).gameObject.SetActive(false);
            characterProperties[id].transform.GetChild(2).gameObject.SetActive(false);
            this.UnlockCars();
        }
        else
        {
            Debug.Log("Low Cash");
            lowCoins.SetActive(true);
        }
    }
    public void OnButton(string name )
    {
        Camera.main.GetComponent<AudioSource>().PlayOneShot(buttonSound);
        switch(name)
        {
           
            case "NextCharacter":
                // Next cycles 1 → 2 → 3 → 1. Arriving at character k hides the Next button when
                // fewer than k are unlocked; for example, with 2 unlocked, moving to the third
                // hides it.
                if(c1==true)
                {
                    characters[0].SetActive(false);
                    characters[1].SetActive(true);
                    
                    if (PlayerPrefs.GetInt("CharactersUnlocked") < 2)
                    {
                        nextButton.SetActive(false);
                       
                    }
                    else
                    {
                        nextButton.SetActive(true);
                    }
                    c1 = false;
                    c2 = true;
                }
                else if(c2==true)
                {
                    characters[1].SetActive(false);
                    characters[2].SetActive(true);
                   
                    if (PlayerPrefs.GetInt("CharactersUnlocked") <3)
                    {
                        nextButton.SetActive(false);
                       
                    }
                    else
                    {
                        nextButton.SetActive(true);
                    }
                    c2 = false;
                    c3 = true;
                }
                else if(c3==true)
                {
                    characters[2].SetActive(false);
                    characters[0].SetActive(true);
                   
                    nextButton.SetActive(true);
                    c3 = false;
                    c1 = true;
                }
                break;
            // Previous cycles in reverse, 1 → 3 → 2 → 1, with the same unlock check for the
            // character it lands on.
            case "PreviousCharacter":
                if (c1 == true)
                {
                    characters[0].SetActive(false);
                    characters[2].SetActive(true);
                    if (PlayerPrefs.GetInt("CharactersUnlocked") < 3)
                    {
                        nextButton.SetActive(false);
                        
                    }
                    else
                    {
                        nextButton.SetActive(true);

                       
                    }
                    c1 = false;
                    c3 = true;
                }
                else if (c2 == true)
                {
                    characters[1].SetActive(false);
                    characters[0].SetActive(true);
                    
                    nextButton.SetActive(true);
                    c2 = false;
                    c1 = true;
                }
                else if (c3 == true)
                {
                    characters[2].SetActive(false);
                    characters[1].SetActive(true);
                    if (PlayerPrefs.GetInt("CharactersUnlocked") < 2)
                    {
                        nextButton.SetActive(false);
                        
                    }
                    else
                    {
                        nextButton.SetActive(true);
                        
                    }
                    c3 = false;
                    c2 = true;
                }
                break;
            // The flags are mutually exclusive, so only one of these assignments takes effect,
            // giving index 1, 2 or 3.
            case "Next":
                if (c1)
                {
                    StaticClass.characterIndex = 1;
                }
                if(c2)
                {
                    StaticClass.characterIndex =2;
                }
                if (c3)
                {
                    StaticClass.characterIndex = 3;
                }

                levelScreen.SetActive(true);
                characterPreview.SetActive(false);
               
                break;
            // Shows a Heyzap interstitial unless AdRemoval is stored as 1, then returns to the
            // main menu.
            case "Back":
                if (PlayerPrefs.GetInt("AdRemoval") != 1)
                {
                    Heyzap.HZInterstitialAd.Show();
                }
                mainMenu.SetActive(true);
                this.gameObject.SetActive(false);
                break;
            default:
                break;
        }
    }
}
