/*
 * Turns the first touch into down, hold and up events, and detects horizontal swipes for the
 * InputManager singleton. Update does nothing until the level manager's start event sets inputOn.
 * On each frame with a touch, it raises the phase events and calls Swipe. On frames without
 * touches, it stops the repeat coroutine and resets all swipe state. The first frame a swipe
 * passes its threshold raises SwipeEvent and hands swipeConditional to Conditional.Manage. That
 * conditional's OnTrue handler starts SwipeRepetition, which raises one more SwipeEvent after a
 * delay scaled by ShopManager.speedPrice.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GameEvents;
using UnityCommon.Modules;
using UnityEngine;
using UnityEngine.UI;

public class InputManager : Singleton<InputManager>
{
    public event EventHandler OnInputDown;
    public event EventHandler OnInputHold;
    public event EventHandler OnInputUp;
    public event EventHandler<SwipeEventArgs> SwipeEvent;

    private int mySwipe;

    public bool swipeOn;
    public float swipeFrequency;
    public bool inputOn;

    public bool isSwiping;
    public SwipeDirection swipeDirection;
    private bool hold;
    private Conditional swipeConditional;

    private Coroutine SwipeCoroutine;
    private float startXPos;
    private float currentXPos;
    private float maxDistance;
    private float distance;

    public int MySwipe
    {
        get { return mySwipe; }
        set { mySwipe = value; }
    }

    public class SwipeEventArgs : EventArgs
    {
        public int swipe;
        /// <summary>
        /// Right maps to 1, and any other value, Left or None, maps to -1.
        /// </summary>
        public int Direction => swipe == (int)SwipeDirection.Right ? 1 : -1;
    }

    /// <summary>
    /// For example, a speedPrice of 50 gives a multiplier of 1.5, so a swipeFrequency of 0.4 waits
    /// 0.6 s.
    /// </summary>
    private float moneySpeedMultiplier => ShopManager.speedPrice * 0.01f + 1;

    private IEnumerator SwipeRepetition()
    {
        yield return new WaitForSeconds(swipeFrequency * moneySpeedMultiplier);

        SwipeEvent?.Invoke(this, new SwipeEventArgs { swipe = MySwipe });
        // SwipeCoroutine keeps its value after this point; only Update's no-touch branch sets it
        // back to null.
        swipeConditional.SetConditional(false);
    }

    private void LevelStartEvent(object sender, EventArgs e)
    {
        inputOn = true;
    }

    private void Start()
    {
        // The test is true only while no repeat coroutine is stored, and OnTrue stores the one it
        // starts.
        swipeConditional = new Conditional(() => SwipeCoroutine == null);
        swipeConditional.OnTrue += (s,e)=> { SwipeCoroutine = StartCoroutine(SwipeRepetition()); };

        LevelManager.Instance.LevelStartEvent += LevelStartEvent;
    }

    public void InputDown()
    {
        OnInputDown?.Invoke(this, EventArgs.Empty);
    }

    private void Update()
    {
        if (!inputOn)
        {
            return;
        }

        bool input;
            // Only touches[0] is examined, so any further fingers are ignored.
            input = Input.touchCount > 0;
            if (input && Input.touches[0].phase == TouchPhase.Began)
            {
                OnInputDown?.Invoke(this, EventArgs.Empty);
                GameEvent.TriggerTappingScreen(true);
            }
        
            if (input && (Input.touches[0].phase == TouchPhase.Moved || Input.touches[0].phase == TouchPhase.Stationary))
            {
                hold = true;
                OnInputHold?.Invoke(this, EventArgs.Empty);
            }
        
            if (input && (Input.touches[0].phase == TouchPhase.Ended || Input.touches[0].phase == TouchPhase.Canceled))
            {
                hold = false;
                OnInputUp?.Invoke(this, EventArgs.Empty);
                GameEvent.TriggerTappingScreen(false);
            }
        
            //Swipe
            if (input)
            {
                Swipe();
            }
            else
            {
                if (SwipeCoroutine != null)
                {
                    // Resetting the field to null lets the conditional's test pass again on the
                    // next swipe.
                    StopCoroutine(SwipeCoroutine);
                    SwipeCoroutine = null;
                }
                
                distance = 0;
                maxDistance = 0;
                swipeDirection = SwipeDirection.None;
                isSwiping = false;
            }
    }

    private void Swipe()
    {
        if (!isSwiping)
        {
            // The start point is set only on the first touched frame, because isSwiping stays true
            // until the no-touch branch clears it.
            startXPos = Input.mousePosition.x;
        }

        isSwiping = true;

        currentXPos = Input.mousePosition.x;

        // Screen.width / 2 is integer division. For example, a width of 1080 with a start of 200
        // gives maxDistance 340.
        maxDistance = (Screen.width / 2) - startXPos;

        distance = Mathf.Abs(startXPos - currentXPos);

        // Tracing the example, moving to x 700 gives a distance of 500, and 500 − 100 = 400 > 340,
        // so the swipe passes. Moving to x 0 gives 200 − 100 = 100, which does not pass.
        if (distance - (startXPos / 2) > maxDistance)
        {
            distance = maxDistance;

            // The event fires only on the frame the threshold is first crossed, because
            // swipeDirection is set below and stays set while the touch remains past it.
            if (swipeDirection == SwipeDirection.None)
            {
                MySwipe = (int)(startXPos - currentXPos > 0 ? SwipeDirection.Left : SwipeDirection.Right);
                Conditional.Manage(swipeConditional);
                SwipeEvent?.Invoke(this, new SwipeEventArgs { swipe = MySwipe });
            }

            // A positive difference means the finger has moved toward smaller x, which is to the
            // left.
            if (startXPos - currentXPos > 0)
            {
                swipeDirection = SwipeDirection.Left;
            }
            else if (startXPos - currentXPos < 0)
            {
                swipeDirection = SwipeDirection.Right;
            }
        }
        else
        {
            distance = 0f;
            // Dropping back under the threshold resets the direction, so crossing it again raises
            // another SwipeEvent.
            swipeDirection = SwipeDirection.None;
        }
    }
}
