/*
 * Types message[i] into a UI Text one letter at a time, playing a sound with each letter. When the
 * full message has appeared, it freezes game time and shows the OK button. Clicking OK restores
 * time, shows the loading bar and hides this object. The coroutine builds currentWord, and Update
 * copies it to myText each frame.
 */
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayingText : MonoBehaviour
{
    public string[] message;
    string currentWord;
    public float letterPause;
    int i;
    public Text myText;

    public static bool Checkjoystick;
    public static bool hideEverything;

    //秀出功能的遊戲物件
    public GameObject LoadingBar;
    public GameObject OkButton;
    void Start()
    {
        // This overrides any Inspector value, so a 20-letter message takes about 2 seconds to
        // appear.
        letterPause = 0.1f;
        i = 0;
        hideEverything = false;
        Checkjoystick = false;
        //Start coroutine
        StartCoroutine(TypeText());

    }

    void Update()
    {
        myText.text = currentWord;
    }

    public void okClick()
    {
        Time.timeScale = 1;
        Debug.Log("Time.timeScale == " + Time.timeScale); 
        //顯示進度條物件
        LoadingBar.SetActive(true);
       //將自己hide
       this.gameObject.SetActive(false);
        
    }

    //Coroutine for typing the text
    IEnumerator TypeText()
    {
        print("TypeText Called");
        foreach (char letter in message[i].ToCharArray())
        {
            yield return new WaitForSeconds(letterPause);
            currentWord += letter;
            GetComponent<AudioSource>().Play();
           

            // This works only if currentWord was empty before typing began.
            if (currentWord.Length == message[i].Length)
            {
                // This pause cannot stall the loop, because it runs on the last letter and no
                // further scaled-time wait follows.
                Time.timeScale = 0;

                //按下去跳到一下個敘述
                OkButton.SetActive(true);

                

            }

        }

        yield return 0;
    }

    
      IEnumerator TypeText2()
      {
          // Clearing to null lets the length check match again, since adding a letter to null
          // gives just that letter.
          currentWord = null;
          foreach (char letter in message[i].ToCharArray())
          {
              yield return new WaitForSeconds(letterPause);
              currentWord += letter;

              if (currentWord.Length == message[i].Length)
              {

                //按下去跳到一下個敘述
                 OkButton.SetActive(true);
                 Time.timeScale = 0;
                GetComponent<AudioSource>().Stop();
                Debug.Log("Time.timeScale == " + Time.timeScale);


            }
           

          }
         
          yield return 0;
      }
}
