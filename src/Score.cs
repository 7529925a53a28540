using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Score : MonoBehaviour
{
    public Sprite[] sprites;
    public bool isHigh;

    private float frameLength;
    private float timeCounter;
    private int shownScore;
    private Vector3 scorePosition;
    private Vector3 digitPosition;
    private int digitIndex;
    private SpriteRenderer[] digitChildren;

    public Score()
    {
        frameLength = 0.01f;
    }

    public virtual void Start()
    {
        initialiseDigitArray();

        // Assign start position at the left edge of the screen, at the height of the first digit
        scorePosition = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0));
        // Reads digitChildren[0], so the object needs a child named Digit1 or this throws.
        scorePosition.y = digitChildren[0].transform.position.y;
        scorePosition.x = scorePosition.x + 0.1f;
        scorePosition.z = -9;

        // Set score or hiscore
        shownScore = isHigh ? Globals.hi : Globals.score;

        // Assign 'High' if hiscore, and update position
        if (isHigh)
        {
            GameObject high = transform.Find("Hi").gameObject;
            high.transform.position = scorePosition;
            // Digits start after the "Hi" sprite's width scaled by this object's x scale, plus the
            // same 0.1 gap used at the screen edge.
            scorePosition.x = scorePosition.x + (high.renderer as SpriteRenderer).sprite.bounds.size.x * transform.localScale.x;
            scorePosition.x = scorePosition.x + 0.1f;
        }

        displayScore();
    }

    public virtual void writeScore(int score)
    {
        // Initialise index to start of array
        digitIndex = 0;

        // Initialise digit position
        digitPosition = scorePosition;

        // Write digits
        foreach (char character in score.ToString()) writeDigit((int)Char.GetNumericValue(character));

        // Set empty digits to null
        for (int i = digitIndex; i < digitChildren.Length; i++) digitChildren[i].sprite = null; 
    }

    public virtual void writeDigit(int digit)
    {
        // Update digit position
        digitChildren[digitIndex].transform.position = digitPosition;

        // Set sprite according to digit
        digitChildren[digitIndex].sprite = sprites[digit];

        // Update digit position for next digit
        digitPosition.x = digitPosition.x + digitChildren[digitIndex].sprite.bounds.size.x * transform.localScale.x;

        // Move to next digit
        digitIndex++;
    }

    public virtual void initialiseDigitArray()
    {
        int index = 1;
        List<SpriteRenderer> digits = new List<SpriteRenderer>();

        while (true)
        {
            // Collects Digit1, Digit2, ... and stops at the first missing number, so a gap in the
            // names drops every later digit.
            Transform child = transform.FindChild("Digit" + index);
            if(child == null)
            {
                digitChildren = digits.ToArray();
                return;
            } else {
                digits.Add(child.renderer as SpriteRenderer);
                index++;
            }
        }
    }

    public virtual void Update()
    {
        // Set score or hiscore
        int targetScore = isHigh ? Globals.hi : Globals.score;

        // Check time
        timeCounter += Time.deltaTime;
        // Ticks at most once per frame, so the count moves one step per frame even when several
        // frameLength periods have passed; the timer resets to zero rather than carrying the
        // remainder.
        if(timeCounter >= frameLength)
        {
            // Set increment
            int increment = 1;
            // In a JetPack level the step is 4, cut short at the target so the count never passes
            // it.
            if (Application.loadedLevelName.Contains("JetPack")) increment = 4;
            timeCounter = 0;

            // Increment score
            if (targetScore != shownScore)
            {
                if (targetScore > shownScore) shownScore += Math.Min(increment, targetScore - shownScore);
                if (targetScore < shownScore) shownScore -= Math.Min(increment, shownScore - targetScore);
                displayScore();
            }
        }
    }

    public virtual void displayScore()
    {
        writeScore(shownScore);
    }
}
