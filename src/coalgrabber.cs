/*
 * Runs the timed reaction cycle that ButtonPress is tested against. Once gameManager reports the
 * game has started, Update starts ReactionBlip once, and coalGrabberFailSafed stops it from
 * starting again. Each round waits a random time, plays a blip, waits for the travel time and a
 * further random delay, then plays the reaction cue. PlayerMustNowReact is then held true for
 * CoalGrabber_FinalReactionTime, followed by a wait_beforeNext pause. Each random delay is written
 * into DifficultyManager's matching ...True field before it is waited on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class coalgrabber : MonoBehaviour
{
    public float time = 5;
    public int wait_beforeNext = 20;

    public bool coalGrabberFailSafed;
    public gameManagerScript gameManager;

    public DifficultyManager difficultyManager;
    
    public AudioSource source;
    public AudioClip blip;
    public AudioClip reaction;

    public bool HaveBlipped;

    bool GameJustStarted;

    public bool PlayerMustNowReact;

    
    
    
    
    void Start()
    {
    }

    
    void Update()
    {
        if (gameManager.playerHasAgreedToStartGame == true && coalGrabberFailSafed == false)// only during game
        {
            coalGrabberFailSafed = true;

            GameJustStarted = true;
            HaveBlipped = true;

            StartCoroutine(ReactionBlip());
        }
    }

    public IEnumerator ReactionBlip()
    {
        // The first pass adds a random start delay before the first round. The inner loop sets
        // HaveBlipped back to true at the end of every round, so it keeps cycling for as long as
        // the coroutine runs.
        while (HaveBlipped == true)
        {
            if (GameJustStarted == true)
            {


            HaveBlipped = false;

            difficultyManager.CoalGrabber_TimeBeforeBlip_FirstFrameTrue = Random.Range(difficultyManager.CoalGrabber_TimeBeforeBlip_FirstFrame1, difficultyManager.CoalGrabber_TimeBeforeBlip_FirstFrame2);
            yield return new WaitForSeconds (difficultyManager.CoalGrabber_TimeBeforeBlip_FirstFrameTrue);

            HaveBlipped = true;
        
            }


            

            

            while (HaveBlipped == true)
            {
                difficultyManager.CoalGrabber_TimeBeforeBlip_DuringGameTrue = Random.Range(difficultyManager.CoalGrabber_TimeBeforeBlip_DuringGame1, difficultyManager.CoalGrabber_TimeBeforeBlip_DuringGame2);
                yield return new WaitForSeconds (difficultyManager.CoalGrabber_TimeBeforeBlip_DuringGameTrue);

                source.PlayOneShot(blip);

                HaveBlipped = false;

                yield return new WaitForSeconds (difficultyManager.CoalGrabber_TimeToMoveThere);

                difficultyManager.CoalGrabber_WaitBeforeYouHaveToFireTrue = Random.Range(difficultyManager.CoalGrabber_WaitBeforeYouHaveToFire1, difficultyManager.CoalGrabber_WaitBeforeYouHaveToFire2);
                yield return new WaitForSeconds (difficultyManager.CoalGrabber_WaitBeforeYouHaveToFireTrue);
                source.PlayOneShot(reaction);
                // This is the only window in which ButtonPress counts a fire as a success.
                PlayerMustNowReact = true;

                yield return new WaitForSeconds (difficultyManager.CoalGrabber_FinalReactionTime);
                PlayerMustNowReact = false;

                // With the default wait_beforeNext of 20, the next round's random wait begins 20
                // seconds after the reaction window closes.
                yield return new WaitForSeconds (wait_beforeNext);
                HaveBlipped = true;
            }


        }
      
    }
}
