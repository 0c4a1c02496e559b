
/*
 * Turns a held touch or mouse press into moving or tilting a bowling object. The constructor
 * stores the object and subscribes FixedUpdate to GameLoop.onFixedUpdate, and Dispose removes that
 * subscription. While SetTouchDown(true) is in force, each fixed step raycasts the pointer. A
 * press that starts on an object tagged "Bowling" records a start point. The first clear drag then
 * picks a state: Set for a horizontal drag, Shoot for a vertical one. Set slides the object
 * sideways within ±setMaxX, and Shoot tilts it about x between 0 and 23 degrees; callers reset
 * with ChangeState(None).
 */
using System;

using UnityEngine;
using UnityEngine.UI;

    /// <summary>
    /// The caller owns each instance and must call Dispose, or GameLoop keeps invoking FixedUpdate
    /// on it.
    /// </summary>
    public class BowlingCtrl : IDisposable
    {
        /// <summary>
        /// Screen point where the drag began; Vector3.zero means no drag has started, so a press
        /// exactly at the screen origin is treated as none.
        /// </summary>
        private Vector3 startPos = Vector3.zero;

        /// <summary>
        /// Screen point used as the reference for direction in Set and for tilt in Shoot once a
        /// state is chosen.
        /// </summary>
        private Vector3 startMovePos = Vector3.zero;
        /// <summary>
        /// World position of the object when the current move began, refreshed whenever a drag
        /// enters a state.
        /// </summary>
        private Vector3 bowlingStartPos = Vector3.zero;

        private bool isTouchDown;
        private RaycastHit hit;

        private GameObject bowling;

        private BowlingStateType bowlingStateType;

        /// <summary>
        /// Half-width of the allowed x range. Until SetMaxLeftRight is called it is 0, so the Set
        /// branch clamps x to 0 and never translates.
        /// </summary>
        private float setMaxX = 0;

        public BowlingCtrl(GameObject bowling)
        {
            this.bowling = bowling;

            this.isTouchDown = false;

            this.ChangeState(BowlingStateType.None);
            // Pairs with the unsubscription in Dispose.
            GameLoop.onFixedUpdate += FixedUpdate;

            this.bowlingStartPos = bowling.transform.position;
        }

        private void FixedUpdate()
        {
            // Nothing runs unless SetTouchDown(true) was called, so releasing the press freezes
            // the current pose.
            if(this.isTouchDown && this.bowling != null)
            {
                Vector3 touchPos = Vector3.zero;
                // On Android only the first touch counts; with no touches touchPos stays zero for
                // this step.
                if (Define.IsAndroid)
                {
                    if (Input.touchCount > 0)
                    {
                        Touch touch = Input.GetTouch(0);
                        touchPos = touch.position;
                    }
                }
                else
                {
                    touchPos = Input.mousePosition;
                }

                 Physics.Raycast(Camera.main.ScreenPointToRay(touchPos), out this.hit);
                // A drag can only start when the press lies over the tagged object, no start point
                // is recorded yet, and the state is None.
                if (this.hit.transform && this.hit.transform.gameObject.tag == "Bowling" && this.startPos == Vector3.zero &&
                bowlingStateType.Equals(BowlingStateType.None))
                {
                     this.startPos = touchPos;
                }

                if (this.startPos != Vector3.zero && this.bowlingStateType.Equals(BowlingStateType.None))
                {
                    // These are the absolute pixel distances along each axis. From (100,200) to
                    // (140,210) gives x=40, y=10, so the state becomes Set. From (100,200) to
                    // (110,270) gives x=10, y=70, so it becomes Shoot.
                    var xOffset = Vector3.Distance(VectorHelper.ToVector3(this.startPos.x, 0, 0), VectorHelper.ToVector3(touchPos.x, 0, 0));
                    var yOffset = Vector3.Distance(VectorHelper.ToVector3(0, this.startPos.y, 0), VectorHelper.ToVector3(0, touchPos.y, 0));
                    if (xOffset > 30 && yOffset < 50)
                    {
                        this.ChangeState(BowlingStateType.Set);
                        this.startMovePos = touchPos;
                        this.bowlingStartPos = this.bowling.transform.position;
                    }
                    else if (yOffset > 50 && xOffset < 30)
                    {
                        this.ChangeState(BowlingStateType.Shoot);
                        this.startMovePos = touchPos;
                    }
                    else
                    {
                        // A drag that is too small or diagonal skips the rest of this step, and
                        // the next step checks again.
                        return;
                    }
                }

                // When a caller set Set or Shoot directly, no start point exists yet, so the
                // current pointer becomes the reference without needing the raycast.
                if (this.startPos == Vector3.zero && !this.bowlingStateType.Equals(BowlingStateType.None))
                {
                    this.startPos = touchPos;
                    this.startMovePos = touchPos;
                    this.bowlingStartPos = this.bowling.transform.position;
                }
                
                switch (this.bowlingStateType)
                {
                    case BowlingStateType.None:
                        break;
                    case BowlingStateType.Set:
                    {
                        // Only the sign of angleX is used. With Screen.width 1080, a +270 px drag
                        // and setMaxX 2, it is 270/540*2 = 1, so the object moves right.
                        // Screen.width / 2 is integer division.
                        var angleX = ((touchPos.x - this.startMovePos.x) / (Screen.width / 2)) * this.setMaxX;
                        var pos = this.bowling.transform.position;
                        // An object already outside the range is clamped to the edge first, and it
                        // moves again on later steps.
                        if (pos.x < -this.setMaxX)
                        {
                            this.bowling.transform.position = new Vector3(-this.setMaxX, pos.y, pos.z);
                        }
                        else if (pos.x > this.setMaxX)
                        {
                            this.bowling.transform.position = new Vector3(this.setMaxX, pos.y, pos.z);
                        }
                        else if (pos.x >= -this.setMaxX && pos.x <= this.setMaxX)
                        {
                            if (angleX > 0 && pos.x < this.setMaxX)
                            {
                                // Moves 10 units per second and spins the child mesh 20 degrees
                                // per step to give a rolling look.
                                this.bowling.transform.Translate(Vector3.right * Time.deltaTime * 10);
                                this.bowling.GetComponentInChildren<MeshRenderer>().transform.Rotate(new Vector3(0, 0, 20));
                            }
                            else if (angleX < 0 && pos.x > -this.setMaxX)
                            {
                                this.bowling.transform.Translate(-Vector3.right * Time.deltaTime * 10);
                                this.bowling.GetComponentInChildren<MeshRenderer>().transform.Rotate(new Vector3(0, 0, -20));
                            }
                        }

                        break;
                    }
                    case BowlingStateType.Shoot:
                    {
                        // This is positive when the pointer moves down the screen. Dividing by 5
                        // gives degrees clamped to 0–23: a 60 px drag gives 12°, and 200 px gives
                        // 40, capped at 23°.
                        var angleZ = this.startMovePos.y - touchPos.y;
                        if (angleZ / 5 <= 23f && angleZ / 5 >= 0f)
                        {
                            this.bowling.transform.localEulerAngles = new Vector3(angleZ / 5, 0, 0);
                        }
                        else if (angleZ / 5 < 0f)
                        {
                            this.bowling.transform.localEulerAngles = new Vector3(0, 0, 0);
                        }
                        else if (angleZ / 5 > 23f)
                        {
                            this.bowling.transform.localEulerAngles = new Vector3(23, 0, 0);
                        }

                        break;
                    }
                }
            }
        }

        public void SetMaxLeftRight(float maxX)
        {
            this.setMaxX = maxX;
        }

        public void ChangeState(BowlingStateType state)
        {
            // Resetting to None clears startPos, so the next drag must again begin over the tagged
            // object.
            this.bowlingStateType = state;
            if (this.bowlingStateType == BowlingStateType.None)
            {
                this.startPos = Vector3.zero;
            }
        }

        public int GetBowlingTouchState()
        {
            // Exposes the state as its numeric enum value.
            return (int)this.bowlingStateType;
        }
        public void SetTouchDown(bool isTouchDown)
        {
            this.isTouchDown = isTouchDown;
        }

        public void Dispose()
        {
            GameLoop.onFixedUpdate -= FixedUpdate;
        }
    }
