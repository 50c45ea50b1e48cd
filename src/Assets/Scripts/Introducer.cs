/*
 * Runs a timed introduction in which lines of text are typed out letter by letter into two Text
 * elements while paired character objects slide in and out, one pair at a time. The step number in
 * count drives everything: IntroduceYour starts the animation and line for the current step, and
 * talk, when its line finishes, raises count and calls IntroduceYour again, so the steps chain
 * without any Update logic. Steps 1 to 8 run on their own from Start and halt at step 9 until
 * ShowMsgToPlay sets panelTalk and resumes at step 9. OneSkip ends the introduction at once by
 * destroying this GameObject.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Introducer : MonoBehaviour
{
    /// <summary>
    /// Both entries are written with the same text on every update, so the array needs at least two
    /// elements.
    /// </summary>
    public Text[] message;
    
    /// <summary>
    /// Each pair here and on the next line is moved and animated identically, one object of a pair
    /// in each UI set; local x 0 shows a character and local x 500 moves it out of view.
    /// </summary>
    public GameObject dog, piggy, hen, cow;
    public GameObject dogP, piggyP, henP, cowP; 

    private string msg1 = "Hi, I am Ivy and\nI welcome you To our Candy Farm ";
    private string msg2 = "Let me Introduce Some More Friends ";

    private string msg3 = "This is Teddy Protect the Candy Farm ";

    private string msg4 = "This is Annie Always Sleep Around ";

    private string msg5 = "This is Riley Help Us Walk up Early And Call Us on Emergency ";

    private string msg6 = "This is Kia Always Eat Foods ";

    private string msg7 = "Lets Talk About Candy Farm ";

    private string msg8 = "Will Start From The Game, Click On Indication to Start ";

    private string msg9 = "Complete The Target As Indicated ";

    private string msg10 = "Click On Play To Start ";

    /// <summary>
    /// Step index read by IntroduceYour and OneSkip; it starts at 1 and is raised by talk after
    /// each finished line.
    /// </summary>
    private int count = 1;

    /// <summary>
    /// Taken from this same GameObject in Start, so a HelpSteps component must sit beside this one;
    /// element 0 of its StepObjL and StepObjP lists is shown at step 8.
    /// </summary>
    private HelpSteps helpStep;  
    /// <summary>
    /// False while a line is being typed, then true only after the two-second pause that follows
    /// it.
    /// </summary>
    private bool isTalkCompleted;

    public GameObject PanelP, PanelL;
    /// <summary>
    /// Stays false until ShowMsgToPlay runs; while false, talk stops the chain at step 9 and
    /// IntroduceYour does nothing for steps 9 and 10.
    /// </summary>
    private bool panelTalk;

    /// <summary>
    /// Set to true at step 8 and by OneSkip; this class never sets it back to false.
    /// </summary>
    public bool canPlay;
    
    public CanvasAnimator characterAnimatorL, characterAnimatorP;
    
    void Start () 
    { 
        // Invoke with a zero delay runs SoundClip on a later frame instead of inside Start.
        Invoke("SoundClip", 0);
        helpStep = GetComponent<HelpSteps>();
        // count is 1 here, so this starts the first line, and each finished line then starts the
        // next step.
        IntroduceYour();
    }

    /// <summary>
    /// Spawns the "Hey" prefab from Resources at the main camera position and enables its
    /// AudioSource only when the "Sound" preference is not "Off"; the instance is created in both
    /// cases.
    /// </summary>
    void SoundClip()
    {
        GameObject sound = Instantiate(Resources.Load("Hey")) as GameObject;
        sound.transform.position = Camera.main.transform.position;
        if (PlayerPrefs.GetString("Sound") == "Off")
        {
            return;
        }
        sound.GetComponent<AudioSource>().enabled = true;
    }

    /// <summary>
    /// Typewriter coroutine for one line and the link between steps. Each pass shows
    /// msg.Substring(0, i) for i below msg.Length, so the last character is never shown, and every
    /// message here ends in a space, which is the dropped character. At 0.08 s per character, msg7,
    /// with 27 characters, takes 2.16 s to type, plus the 2 s pause after it. The coroutine then
    /// raises count and calls IntroduceYour, which starts the next step.
    /// </summary>
    IEnumerator talk(string msg)
    { 
        isTalkCompleted = false;
        // The speaking animation runs only while letters are being added, and the idle animation
        // replaces it below.
        SwitchCharAnim(CanvasAnimator.AnimationType.idlemouth);
        for (int i = 0; i < msg.Length; i++)
        {
            message[0].text = string.Empty + msg.Substring(0, i);
            message[1].text = string.Empty + msg.Substring(0, i); 
            yield return new WaitForSeconds(0.08f);
        }
        SwitchCharAnim(CanvasAnimator.AnimationType.idle);
        yield return new WaitForSeconds(2);
        isTalkCompleted = true;
        count ++;
        // Without panelTalk the chain ends here when count reaches 9 after step 8. With panelTalk,
        // step 10 raises count to 11, and IntroduceYour has no case for 11, so the chain ends
        // there.
        if(panelTalk == false && count >= 9)
        {
             yield break;
        }
        IntroduceYour();

    }

    /// <summary>
    /// Skips the rest of the introduction. It sets canPlay, adds one to the "Intro" preference,
    /// hides the first help-step objects of both sets and destroys this GameObject, which also
    /// stops its coroutines and pending invokes.
    /// </summary>
    public void OneSkip()
    {
        canPlay = true;
        PlayerPrefs.SetInt("Intro", PlayerPrefs.GetInt("Intro") + 1);
        Destroy(gameObject);
        helpStep.StepObjL[0].SetActive(false);
        helpStep.StepObjP[0].SetActive(false);
        Destroy(gameObject, 1);
        if(canPlay)
        {
            return;
        }
        if( isTalkCompleted )
        {
            return;
        }
        StopAllCoroutines();
        switch (count)
        {
            case 1:
                message[0].text = string.Empty + msg1;
                message[1].text = string.Empty + msg1;
                break;

            case 2:
                message[0].text = string.Empty + msg2;
                message[1].text = string.Empty + msg2;
                break;

            case 3:
                message[0].text = string.Empty + msg3;
                message[1].text = string.Empty + msg3;
                break;

            case 4:
                message[0].text = string.Empty + msg4;
                message[1].text = string.Empty + msg4;
                break;

            case 5:
                message[0].text = string.Empty + msg5;
                message[1].text = string.Empty + msg5;
                break;

            case 6:
                message[0].text = string.Empty + msg6;
                message[1].text = string.Empty + msg6;
                break;
            case 7:
                message[0].text = string.Empty + msg7;
                message[1].text = string.Empty + msg7;
                break;
            case 8:
                message[0].text = string.Empty + msg8;
                message[1].text = string.Empty + msg8;
                break;
            case 9:
                if(panelTalk)
                {
                    message[0].text = string.Empty + msg9;
                    message[1].text = string.Empty + msg9;
                }
                break;
            case 10:
                if(panelTalk)
                {
                    message[0].text = string.Empty + msg9;
                    message[1].text = string.Empty + msg9;
                }
                break;
        }
        count ++;
        if(panelTalk == false && count >= 9)
        {
            count = 8;
        }
        CancelInvoke();
        Invoke("IntroduceYour", 1);

    }

    
    /// <summary>
    /// Starts the animation and line for the current count. Each case calls talk exactly once, and
    /// talk calls back here when the line is done. A count outside 1 to 10, or step 9 or 10 without
    /// panelTalk, starts nothing, so the chain stops.
    /// </summary>
    void IntroduceYour()
    { 
        switch (count)
        {
            case 1:
                StartCoroutine(talk(msg1));
                break;
            case 2:
                StartCoroutine(talk(msg2));
                break;
            case 3:

                // A half-second delay before the slide starts, followed by a 0.5 s linear move to
                // local x 0, brings the first character into view while the line starts typing.
                iTween.MoveTo(dog, iTween.Hash("x",0, "islocal", true, "time", 0.5f, "delay", 0.5f, "easetype", "linear"));
                iTween.MoveTo(dogP, iTween.Hash("x",0, "islocal", true, "time", 0.5f, "delay", 0.5f, "easetype", "linear"));

                dog.transform.GetComponentInChildren<CanvasAnimator>().playAnimationType(CanvasAnimator.AnimationType.idle);
                dogP.transform.GetComponentInChildren<CanvasAnimator>().playAnimationType(CanvasAnimator.AnimationType.idle);

                StartCoroutine(talk(msg3));
                
                break;
            case 4:
                // At steps 4 to 6 the previous character slides out to x 500 in 0.5 s while the
                // next one slides in to x 0 in 1 s, both after a 0.1 s delay.
                iTween.MoveTo(dog, iTween.Hash("x", 500, "islocal", true, "time", 0.5f, "delay", 0.1f, "easetype", "linear"));
                iTween.MoveTo(piggy, iTween.Hash("x", 0, "islocal", true, "time", 1f, "delay", 0.1f, "easetype", "linear"));

                iTween.MoveTo(dogP, iTween.Hash("x", 500, "islocal", true, "time", 0.5f, "delay", 0.1f, "easetype", "linear"));
                iTween.MoveTo(piggyP, iTween.Hash("x", 0, "islocal", true, "time", 1f, "delay", 0.1f, "easetype", "linear"));

                piggy.transform.GetComponentInChildren<CanvasAnimator>().playAnimationType(CanvasAnimator.AnimationType.idle);
                piggyP.transform.GetComponentInChildren<CanvasAnimator>().playAnimationType(CanvasAnimator.AnimationType.idle);

                StartCoroutine(talk(msg4));

                
                break;
            case 5:
                iTween.MoveTo(piggy, iTween.Hash("x", 500, "islocal", true, "time", 0.5f, "delay", 0.1f, "easetype", "linear"));
                iTween.MoveTo(hen, iTween.Hash("x", 0, "islocal", true, "time", 1f, "delay", 0.1f, "easetype", "linear"));
                
                iTween.MoveTo(piggyP, iTween.Hash("x", 500, "islocal", true, "time", 0.5f, "delay", 0.1f, "easetype", "linear"));
                iTween.MoveTo(henP, iTween.Hash("x", 0, "islocal", true, "time", 1f, "delay", 0.1f, "easetype", "linear"));

                hen.transform.GetComponentInChildren<CanvasAnimator>().playAnimationType(CanvasAnimator.AnimationType.idle);
                henP.transform.GetComponentInChildren<CanvasAnimator>().playAnimationType(CanvasAnimator.AnimationType.idle);

                 StartCoroutine(talk(msg5));
                
                
                break;
            case 6:
                iTween.MoveTo(hen, iTween.Hash("x", 500, "islocal", true, "time", 0.5f, "delay", 0.1f, "easetype", "linear"));
                iTween.MoveTo(cow, iTween.Hash("x", 0, "islocal", true, "time", 1f, "delay", 0.1f, "easetype", "linear"));

                iTween.MoveTo(henP, iTween.Hash("x", 500, "islocal", true, "time", 0.5f, "delay", 0.1f, "easetype", "linear"));
                iTween.MoveTo(cowP, iTween.Hash("x", 0, "islocal", true, "time", 1f, "delay", 0.1f, "easetype", "linear"));

                cow.transform.GetComponentInChildren<CanvasAnimator>().playAnimationType(CanvasAnimator.AnimationType.idle);
                cowP.transform.GetComponentInChildren<CanvasAnimator>().playAnimationType(CanvasAnimator.AnimationType.idle);
 
                StartCoroutine(talk(msg6));
                
                break;
            case 7:
                // No character enters at this step; the last one leaves over a full second.
                iTween.MoveTo(cow, iTween.Hash("x", 500, "islocal", true, "time", 1f, "delay", 0.1f, "easetype", "linear"));
                iTween.MoveTo(cowP, iTween.Hash("x", 500, "islocal", true, "time", 1f, "delay", 0.1f, "easetype", "linear"));
                StartCoroutine(talk(msg7));
                
                break;
            case 8:
                // The first help-step objects and canPlay are enabled before the line is typed, so
                // input can begin while the text is still appearing.
                helpStep.StepObjL[0].SetActive(true);
                helpStep.StepObjP[0].SetActive(true);
                canPlay = true;
                StartCoroutine(talk(msg8));
                break;
            case 9:
            Debug.Log("At");
                if(panelTalk)
                {
                    Debug.Log("At 9");
                    // The two panels are moved to different local y targets, -336 and 312, as each
                    // belongs to its own layout.
                    iTween.MoveTo(PanelP, iTween.Hash("y", -336, "islocal", true, "time", 1, "delay", 0.1f, "easetype", "linear"));
                    iTween.MoveTo(PanelL, iTween.Hash("y", 312, "islocal", true, "time", 1, "delay", 0.1f, "easetype", "linear"));
                    StartCoroutine(talk(msg9)); 
                }
                break;
               case 10:
               Debug.Log("At");
                if(panelTalk)
                {
                    Debug.Log("At 10");
                     // A scene without a LevelPanel simply skips the indication switch.
                     if(FindObjectOfType<LevelPanel>())
                       FindObjectOfType<LevelPanel>().SwitchSecondIndication();
                    StartCoroutine(talk(msg10));
                    // The "Intro" preference is raised again here, so a full run through step 10
                    // adds one to it, just as OneSkip does.
                    PlayerPrefs.SetInt("Intro", PlayerPrefs.GetInt("Intro") + 1);
                }
                break;
        }

    }
     
    IEnumerator IntroduceYourSelf()
    {
        yield return new WaitForSeconds(0);
       
		StartCoroutine(talk(msg1));

        yield return new WaitForSeconds(2);
        SwitchCharAnim(CanvasAnimator.AnimationType.idlemouth);
        for (int i = 0; i < msg2.Length; i++)
        {
            message[0].text = string.Empty + msg2.Substring(0, i);
            message[1].text = string.Empty + msg2.Substring(0, i);
            yield return new WaitForSeconds(0.08f);
        }
        SwitchCharAnim(CanvasAnimator.AnimationType.idle);
        
        yield return new WaitForSeconds(2);

        iTween.MoveTo(dog, iTween.Hash("x",0, "islocal", true, "time", 0.5f, "delay", 0.5f, "easetype", "linear"));
        iTween.MoveTo(dogP, iTween.Hash("x",0, "islocal", true, "time", 0.5f, "delay", 0.5f, "easetype", "linear"));

        dog.transform.GetComponentInChildren<CanvasAnimator>().playAnimationType(CanvasAnimator.AnimationType.idle);
        dogP.transform.GetComponentInChildren<CanvasAnimator>().playAnimationType(CanvasAnimator.AnimationType.idle);
       
        SwitchCharAnim(CanvasAnimator.AnimationType.idlemouth);
        for (int i = 0; i < msg3.Length; i++)
        {
            message[0].text = string.Empty + msg3.Substring(0, i);
            message[1].text = string.Empty + msg3.Substring(0, i);
            yield return new WaitForSeconds(0.08f);
        }

        SwitchCharAnim(CanvasAnimator.AnimationType.idle);
        yield return new WaitForSeconds(2);



        iTween.MoveTo(dog, iTween.Hash("x", 500, "islocal", true, "time", 0.5f, "delay", 0.1f, "easetype", "linear"));
        iTween.MoveTo(piggy, iTween.Hash("x", 0, "islocal", true, "time", 1f, "delay", 0.1f, "easetype", "linear"));

        iTween.MoveTo(dogP, iTween.Hash("x", 500, "islocal", true, "time", 0.5f, "delay", 0.1f, "easetype", "linear"));
        iTween.MoveTo(piggyP, iTween.Hash("x", 0, "islocal", true, "time", 1f, "delay", 0.1f, "easetype", "linear"));

        piggy.transform.GetComponentInChildren<CanvasAnimator>().playAnimationType(CanvasAnimator.AnimationType.idle);
        piggyP.transform.GetComponentInChildren<CanvasAnimator>().playAnimationType(CanvasAnimator.AnimationType.idle);

        SwitchCharAnim(CanvasAnimator.AnimationType.idlemouth);
        for (int i = 0; i < msg4.Length; i++)
        {
            message[0].text = string.Empty + msg4.Substring(0, i);
            message[1].text = string.Empty + msg4.Substring(0, i);
            yield return new WaitForSeconds(0.08f);
        }
        SwitchCharAnim(CanvasAnimator.AnimationType.idle);
        yield return new WaitForSeconds(2);



        iTween.MoveTo(piggy, iTween.Hash("x", 500, "islocal", true, "time", 0.5f, "delay", 0.1f, "easetype", "linear"));
        iTween.MoveTo(hen, iTween.Hash("x", 0, "islocal", true, "time", 1f, "delay", 0.1f, "easetype", "linear"));
        
        iTween.MoveTo(piggyP, iTween.Hash("x", 500, "islocal", true, "time", 0.5f, "delay", 0.1f, "easetype", "linear"));
        iTween.MoveTo(henP, iTween.Hash("x", 0, "islocal", true, "time", 1f, "delay", 0.1f, "easetype", "linear"));

        hen.transform.GetComponentInChildren<CanvasAnimator>().playAnimationType(CanvasAnimator.AnimationType.idle);
        henP.transform.GetComponentInChildren<CanvasAnimator>().playAnimationType(CanvasAnimator.AnimationType.idle);
        
         SwitchCharAnim(CanvasAnimator.AnimationType.idlemouth);
        for (int i = 0; i < msg5.Length; i++)
        {
            message[0].text = string.Empty + msg5.Substring(0, i);
            message[1].text = string.Empty + msg5.Substring(0, i);
            yield return new WaitForSeconds(0.08f);
        }

         SwitchCharAnim(CanvasAnimator.AnimationType.idle);
        yield return new WaitForSeconds(2);


        iTween.MoveTo(hen, iTween.Hash("x", 500, "islocal", true, "time", 0.5f, "delay", 0.1f, "easetype", "linear"));
        iTween.MoveTo(cow, iTween.Hash("x", 0, "islocal", true, "time", 1f, "delay", 0.1f, "easetype", "linear"));

        iTween.MoveTo(henP, iTween.Hash("x", 500, "islocal", true, "time", 0.5f, "delay", 0.1f, "easetype", "linear"));
        iTween.MoveTo(cowP, iTween.Hash("x", 0, "islocal", true, "time", 1f, "delay", 0.1f, "easetype", "linear"));

        cow.transform.GetComponentInChildren<CanvasAnimator>().playAnimationType(CanvasAnimator.AnimationType.idle);
        cowP.transform.GetComponentInChildren<CanvasAnimator>().playAnimationType(CanvasAnimator.AnimationType.idle);

        SwitchCharAnim(CanvasAnimator.AnimationType.idlemouth);
        for (int i = 0; i < msg6.Length; i++)
        {
            message[0].text = string.Empty + msg6.Substring(0, i);
            message[1].text = string.Empty + msg6.Substring(0, i);
            yield return new WaitForSeconds(0.08f);
        }

        SwitchCharAnim(CanvasAnimator.AnimationType.idle);
        yield return new WaitForSeconds(2);

        iTween.MoveTo(cow, iTween.Hash("x", 500, "islocal", true, "time", 1f, "delay", 0.1f, "easetype", "linear"));
        iTween.MoveTo(cowP, iTween.Hash("x", 500, "islocal", true, "time", 1f, "delay", 0.1f, "easetype", "linear"));

     
        SwitchCharAnim(CanvasAnimator.AnimationType.idlemouth);
        for (int i = 0; i < msg7.Length; i++)
        {
            message[0].text = string.Empty + msg7.Substring(0, i);
            message[1].text = string.Empty + msg7.Substring(0, i);
            yield return new WaitForSeconds(0.08f);
        }

        SwitchCharAnim(CanvasAnimator.AnimationType.idle);
        yield return new WaitForSeconds(2);

        SwitchCharAnim(CanvasAnimator.AnimationType.idlemouth);
        for (int i = 0; i < msg8.Length; i++)
        {
            message[0].text = string.Empty + msg8.Substring(0, i);
            message[1].text = string.Empty + msg8.Substring(0, i);
            yield return new WaitForSeconds(0.08f);
            if(i == 15)
            {
                helpStep.StepObjL[0].SetActive(true);
                helpStep.StepObjP[0].SetActive(true);
                canPlay = true;
            }
        }

        SwitchCharAnim(CanvasAnimator.AnimationType.idle);
    }

    /// <summary>
    /// Public entry point for the last two steps: after a 0.1 s wait it forces count to 9, sets
    /// panelTalk and restarts the chain. StopAllCoroutines first ends any talk still typing, so
    /// that talk cannot raise count or start a second line beside the new one.
    /// </summary>
    public IEnumerator ShowMsgToPlay()
    {
        yield return new WaitForSeconds(0.1f);
        count = 9;
        panelTalk = true;
        StopAllCoroutines();
        IntroduceYour();
       
    }


    void Update()
    {   
    }

    /// <summary>
    /// Stops everything on both animators before playing the new type, so the speaking and idle
    /// animations never overlap on either animator.
    /// </summary>
    private void SwitchCharAnim(CanvasAnimator.AnimationType animType)
    {
        characterAnimatorL.StopAllAnimation();
        characterAnimatorP.StopAllAnimation();
        
        characterAnimatorL.playAnimationType(animType);
        characterAnimatorP.playAnimationType(animType);
    }
 
}
